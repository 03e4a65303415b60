// Stands in for Syncfusion's PickerResourceManager: the app-wide resource manager the pickers take their texts from.
using System.Resources;

namespace Syncfusion.SfPicker.XForms
{
    public static class PickerResourceManager
    {
        public static ResourceManager Manager { get; set; }
    }
}
