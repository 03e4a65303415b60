// Stand-in for Prism's device service (Prism.Services) and platform enum (Prism.AppModel): what Xamarin.Forms says the device is.
using System;
using Prism.AppModel;
using Xamarin.Forms;

namespace Prism.AppModel
{
    public enum RuntimePlatform
    {
        Unknown,
        Android,
        iOS
    }
}

namespace Prism.Services
{
    public interface IDeviceService
    {
        RuntimePlatform RuntimePlatform { get; }
        TargetIdiom Idiom { get; }
    }

    public class DeviceService : IDeviceService
    {
        /// <summary>Device.RuntimePlatform ("Android", "iOS", …) as the enum; Unknown for any other platform.</summary>
        public RuntimePlatform RuntimePlatform
            => Enum.TryParse(Device.RuntimePlatform, true, out RuntimePlatform platform) ? platform : RuntimePlatform.Unknown;

        public TargetIdiom Idiom => Device.Idiom;
    }
}
