// Stands in for Android's Activity: the app's one screen on the phone. Moving its task to the
// back puts the app in the background, which the phone only notes.
using System;

namespace Android.App
{
    public class Activity
    {
        public bool MoveTaskToBack(bool nonRoot)
        {
            Console.WriteLine("[phone] the app moves to the background");
            return true;
        }
    }
}
