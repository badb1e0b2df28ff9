/*
 * TextView whose colour shows a result's state: setting Status recolours the text, and the text
 * itself comes from string resources.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace EvleTix.Controls
{
    /// <summary>
    /// One-line status message, green for OK and red for Error.
    /// </summary>
    public class ResultStatus : TextView
    {
        public enum StatusEnum { OK, Error }

        public ResultStatus(Context context) : this(context, null) { }
        public ResultStatus(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // A new label starts green.
            Status = StatusEnum.OK;
        }

        /// <summary>
        /// Write-only: the state is not stored, only its colour is applied.
        /// </summary>
        public StatusEnum Status
        {
            set => SetTextColor(value == StatusEnum.OK ? Color.DarkGreen : Color.Red);
        }

        public void SetTextID(int stringRes)
        {
            Text = Resources.GetString(stringRes);
        }

        public void SetTextAndStatus(int stringRes, StatusEnum status)
        {
            SetTextID(stringRes);
            Status = status;
        }
    }
}
