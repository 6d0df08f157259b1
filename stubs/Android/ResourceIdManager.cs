// Stand-in for the Android runtime's Android.Runtime.ResourceIdManager. On a device it rewrites the
// generated Resource ids with the values of the installed package; here the ids keep the values
// that the designer files give them, so there is nothing to update.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
