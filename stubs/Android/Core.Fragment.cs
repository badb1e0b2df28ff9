// Stand-in for the Android platform: AndroidX.Fragment.App (fragments, dialog fragments, the fragment manager with its back stack).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.StandIn;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class Fragment : Java.Lang.Object
    {
        bool hasMenu;
        internal int State;
        internal Bundle SavedState;
        internal FragmentManager Manager;
        public Fragment() { }
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public Resources Resources => (Activity ?? throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to a context.")).Resources;
        public Bundle Arguments { get; set; }
        public bool HasOptionsMenu { get => hasMenu; set { if (hasMenu == value) return; hasMenu = value; if (IsAdded) Activity.InvalidateOptionsMenu(); } }
        public View View { get; internal set; }
        public int Id { get; internal set; }
        public string Tag { get; internal set; }
        public bool IsAdded => Manager != null && Manager.Added.Contains(this);
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewStateRestored(Bundle savedInstanceState) { }
        public virtual void OnPause() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        internal virtual void HostViewCreated(Bundle saved) { }
        internal virtual void HostStarted() { }
        internal virtual void HostViewDestroyed() { }
    }

    public class DialogFragment : Fragment
    {
        bool dismissed;
        public DialogFragment() { }
        public Android.App.Dialog Dialog { get; private set; }
        public virtual int Show(FragmentTransaction transaction, string tag) { dismissed = false; transaction.Add(this, tag); return transaction.Commit(); }
        public virtual Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) => new Android.App.Dialog(Activity);
        public virtual void OnDismiss(IDialogInterface dialog) => Remove();
        public virtual void OnCancel(IDialogInterface dialog) { }
        void Remove() { if (dismissed) return; dismissed = true; if (IsAdded) Manager.BeginTransaction().Remove(this).CommitAllowingStateLoss(); }
        internal override void HostViewCreated(Bundle saved)
        {
            // OnCreateDialog runs here after OnCreateView has built the view, whereas AndroidX
            // creates the dialog earlier, when the fragment's layout inflater is obtained, before
            // OnCreateView.
            Dialog = OnCreateDialog(saved);
            if (View != null) Dialog.SetContentView(View);
            Dialog.DismissEvent += Dismissed;
            Dialog.CancelEvent += (s, e) => OnCancel((IDialogInterface)s);
        }
        void Dismissed(object sender, EventArgs e) => OnDismiss(Dialog);
        internal override void HostStarted() => Dialog?.Show();
        internal override void HostViewDestroyed()
        {
            if (Dialog == null) return;
            var d = Dialog;
            d.DismissEvent -= Dismissed;
            d.Dismiss();
            if (!dismissed) { dismissed = true; OnDismiss(d); }
            Dialog = null;
        }
    }

    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        FragmentManager manager;
        public virtual FragmentManager SupportFragmentManager => manager ??= new FragmentManager.Impl(this);
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (savedInstanceState?.Map.GetValueOrDefault("android:support:fragments") is FragmentManager.SavedState s) SupportFragmentManager.Restore(s);
        }
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.Map["android:support:fragments"] = SupportFragmentManager.Save();
        }
    }

    public abstract class FragmentManager : Java.Lang.Object
    {
        internal readonly FragmentActivity Activity;
        internal readonly List<Fragment> Added = new();
        internal readonly List<FragmentTransaction.Record> BackStack = new();
        readonly List<FragmentTransaction.Record> pending = new();
        internal int State;
        internal FragmentManager(FragmentActivity activity) { Activity = activity; }
        internal sealed class Impl : FragmentManager { internal Impl(FragmentActivity activity) : base(activity) { } }

        public virtual FragmentTransaction BeginTransaction() => new FragmentTransaction.Record(this);
        public virtual Fragment FindFragmentById(int id) => Added.LastOrDefault(f => f.Id == id);
        public virtual int BackStackEntryCount => BackStack.Count;
        public virtual bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (BackStack.Count == 0) return false;
            var r = BackStack[^1]; BackStack.RemoveAt(BackStack.Count - 1);
            r.Reverse();
            Activity.InvalidateOptionsMenu();
            return true;
        }
        public virtual bool ExecutePendingTransactions()
        {
            bool any = false;
            while (pending.Count > 0) { var r = pending[0]; pending.RemoveAt(0); r.Execute(); any = true; }
            if (any) Activity.InvalidateOptionsMenu();
            return any;
        }
        internal void Enqueue(FragmentTransaction.Record r) { pending.Add(r); Host.Post(() => ExecutePendingTransactions()); }

        internal void AddFragment(Fragment f, int containerId, string tag)
        {
            f.Manager = this; f.Id = containerId; if (tag != null) f.Tag = tag;
            Added.Add(f);
            Move(f, State);
        }
        internal void RemoveFragment(Fragment f, bool keep)
        {
            Move(f, keep ? 1 : 0);
            Added.Remove(f);
        }
        internal void Dispatch(int state) { State = state; foreach (var f in Added.ToList()) Move(f, state); }

        /// <summary>
        /// Moving through states calls only OnCreate, OnCreateView, OnViewStateRestored and
        /// OnPause, while AndroidX also calls OnAttach, OnStart, OnResume, OnStop, OnDestroyView
        /// and OnDestroy, which this stub lacks.
        /// </summary>
        internal void Move(Fragment f, int target)
        {
            if (f.State < 1 && target >= 1)
            {
                f.Activity = Activity; f.Manager = this;
                f.OnCreate(f.SavedState); f.State = 1;
            }
            if (f.State < 2 && target >= 2)
            {
                var saved = f.SavedState;
                var container = f.Id != 0 ? Activity.FindViewById<ViewGroup>(f.Id) : null;
                if (f.Id != 0 && container == null) throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + f.Id.ToString("x") + " (" + Host.ResourceName(f.Id) + ") for fragment " + f.GetType().Name);
                f.View = f.OnCreateView(LayoutInflater.From(Activity), container, saved);
                if (f.View != null && container != null) container.AddView(f.View);
                f.HostViewCreated(saved);
                f.OnViewStateRestored(saved);
                f.SavedState = null; f.State = 2;
            }
            if (f.State < 3 && target >= 3) { f.HostStarted(); f.State = 3; }
            if (f.State < 4 && target >= 4) f.State = 4;
            if (f.State == 4 && target < 4) { f.OnPause(); f.State = 3; }
            if (f.State == 3 && target < 3) f.State = 2;
            if (f.State == 2 && target < 2)
            {
                f.HostViewDestroyed();
                if (f.View?.Parent is ViewGroup g) g.RemoveView(f.View);
                f.View = null; f.State = 1;
            }
            if (f.State == 1 && target < 1) { f.State = 0; f.Activity = null; }
        }

        internal sealed class SavedState
        {
            internal List<(Type Type, Bundle Arguments, Bundle State, int Id, string Tag)> Fragments = new();
            internal List<int> Added = new();
            internal List<List<(FragmentTransaction.OpKind Kind, int Id, int Fragment, List<int> Removed)>> BackStack = new();
        }
        internal SavedState Save()
        {
            ExecutePendingTransactions();
            var all = Added.Concat(BackStack.SelectMany(r => r.Ops.SelectMany(o => o.Removed.Prepend(o.Fragment)))).Distinct().ToList();
            var s = new SavedState();
            foreach (var f in all)
            {
                var b = new Bundle();
                f.OnSaveInstanceState(b);
                s.Fragments.Add((f.GetType(), f.Arguments, b, f.Id, f.Tag));
            }
            s.Added = Added.Select(f => all.IndexOf(f)).ToList();
            s.BackStack = BackStack.Select(r => r.Ops.Select(o => (o.Kind, o.Id, all.IndexOf(o.Fragment), o.Removed.Select(f => all.IndexOf(f)).ToList())).ToList()).ToList();
            return s;
        }
        internal void Restore(SavedState s)
        {
            var all = s.Fragments.Select(x =>
            {
                // Non-public constructors are accepted here, unlike AndroidX, which needs a public
                // no-argument constructor and throws an InstantiationException when re-creating a
                // fragment without one.
                var f = (Fragment)Activator.CreateInstance(x.Type, true);
                f.Arguments = x.Arguments; f.SavedState = x.State; f.Id = x.Id; f.Tag = x.Tag; f.Manager = this;
                return f;
            }).ToList();
            foreach (var i in s.Added) { Added.Add(all[i]); Move(all[i], State); }
            foreach (var ops in s.BackStack)
            {
                var r = new FragmentTransaction.Record(this);
                foreach (var o in ops) r.Ops.Add(new FragmentTransaction.Op(o.Kind, o.Id, all[o.Fragment], o.Removed.Select(i => all[i]).ToList()));
                BackStack.Add(r);
            }
        }
    }

    public abstract class FragmentTransaction : Java.Lang.Object
    {
        internal enum OpKind { Add, Replace, Remove }
        internal sealed class Op
        {
            internal Op(OpKind kind, int id, Fragment fragment, List<Fragment> removed = null) { Kind = kind; Id = id; Fragment = fragment; Removed = removed ?? new(); }
            internal OpKind Kind; internal int Id; internal Fragment Fragment; internal string Tag; internal List<Fragment> Removed;
        }
        internal readonly List<Op> Ops = new();
        bool toBackStack, committed;
        readonly FragmentManager manager;
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }
        public virtual FragmentTransaction Add(Fragment fragment, string tag) { Ops.Add(new Op(OpKind.Add, 0, fragment) { Tag = tag }); return this; }
        public virtual FragmentTransaction Replace(int containerViewId, Fragment fragment) { Ops.Add(new Op(OpKind.Replace, containerViewId, fragment)); return this; }
        public virtual FragmentTransaction Remove(Fragment fragment) { Ops.Add(new Op(OpKind.Remove, fragment.Id, fragment)); return this; }
        /// <summary>
        /// The name is ignored here; AndroidX keeps it on the back stack entry so it can be found
        /// and popped by name.
        /// </summary>
        public virtual FragmentTransaction AddToBackStack(string name) { toBackStack = true; return this; }
        public abstract int Commit();
        public abstract int CommitAllowingStateLoss();

        internal sealed class Record : FragmentTransaction
        {
            internal Record(FragmentManager manager) : base(manager) { }
            /// <summary>
            /// Unlike AndroidX, committing after the activity has saved its state doesn't throw
            /// here, so CommitAllowingStateLoss behaves the same as Commit.
            /// </summary>
            public override int Commit()
            {
                if (committed) throw new Java.Lang.IllegalStateException("commit already called");
                committed = true;
                manager.Enqueue(this);
                return toBackStack ? manager.BackStack.Count : -1;
            }
            public override int CommitAllowingStateLoss() => Commit();
            internal void Execute()
            {
                foreach (var op in Ops)
                    switch (op.Kind)
                    {
                        case OpKind.Add: manager.AddFragment(op.Fragment, op.Id, op.Tag); break;
                        case OpKind.Remove: if (manager.Added.Contains(op.Fragment)) manager.RemoveFragment(op.Fragment, toBackStack); break;
                        case OpKind.Replace:
                            foreach (var old in manager.Added.Where(f => f.Id == op.Id && f != op.Fragment).ToList()) { op.Removed.Add(old); manager.RemoveFragment(old, toBackStack); }
                            manager.AddFragment(op.Fragment, op.Id, op.Tag);
                            break;
                    }
                if (toBackStack) manager.BackStack.Add(this);
            }
            internal void Reverse()
            {
                foreach (var op in Enumerable.Reverse(Ops))
                    switch (op.Kind)
                    {
                        case OpKind.Add: manager.RemoveFragment(op.Fragment, false); break;
                        case OpKind.Remove: manager.AddFragment(op.Fragment, op.Id, op.Tag); break;
                        case OpKind.Replace:
                            manager.RemoveFragment(op.Fragment, false);
                            foreach (var old in op.Removed) manager.AddFragment(old, op.Id, old.Tag);
                            break;
                    }
            }
        }
    }
}
