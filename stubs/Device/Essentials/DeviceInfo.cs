// Stands in for Xamarin.Essentials on the phone: the device the app runs on is an Android phone.
namespace Xamarin.Essentials
{
    public readonly struct DevicePlatform
    {
        readonly string name;

        DevicePlatform(string name)
        {
            this.name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.name == right.name;

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => left.name != right.name;

        public override bool Equals(object obj) => obj is DevicePlatform other && other == this;

        public override int GetHashCode() => name?.GetHashCode() ?? 0;

        public override string ToString() => name;
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// Fixed to Android in this stub; Xamarin.Essentials reports the platform the app actually
        /// runs on.
        /// </summary>
        public static DevicePlatform Platform => DevicePlatform.Android;
    }
}
