/*
 * Adapts a C# delegate to the AndroidX activity-result callback interface, casting each Java
 * result object to ActivityResult before invoking the delegate.
 */
using AndroidX.Activity.Result;
using Java.Lang;
using System;

namespace EvleTix.MyClasses.Services
{
    class ActivityResultCallback : Java.Lang.Object, IActivityResultCallback
    {
        readonly Action<ActivityResult> callback;

        public ActivityResultCallback(Action<ActivityResult> callback)
        {
            this.callback = callback;
        }

        public void OnActivityResult(Java.Lang.Object result)
        {
            callback((ActivityResult)result);
        }
    }
}
