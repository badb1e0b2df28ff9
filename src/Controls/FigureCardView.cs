/*
 * Card holding one image view, whose picture comes from code through SetImageResource or from the
 * imageSrc attribute in a layout.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;

namespace EvleTix.Controls
{
    /// <summary>
    /// Card showing a tool's figure.
    /// </summary>
    public class FigureCardView : CardView
    {
        ImageView imgFigure;

        public FigureCardView(Context context) : this(context, null, 0) { }
        public FigureCardView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public FigureCardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            UseCompatPadding = true;
            // Inflating without attaching returns the image view itself, so it can be cast and
            // then added to the card once.
            imgFigure = (ImageView)LayoutInflater.From(context).Inflate(Resource.Layout.FigureCardViewLayout, this, false);
            AddView(imgFigure);

            // A figure that no code sets comes from the layout.
            if (attrs != null)
            {
                var a = context.ObtainStyledAttributes(attrs, Resource.Styleable.FigureCardView, 0, 0);
                // The default of 0 stands for an absent attribute and leaves the image empty.
                int figure = a.GetResourceId(Resource.Styleable.FigureCardView_imageSrc, 0);
                // The typed array is released as soon as its one value is read.
                a.Dispose();
                if (figure != 0)
                    SetImageResource(figure);
            }
        }

        /// <summary>
        /// Passes the drawable resource straight to the inner image view.
        /// </summary>
        public void SetImageResource(int drawableRes)
        {
            imgFigure.SetImageResource(drawableRes);
        }
    }
}
