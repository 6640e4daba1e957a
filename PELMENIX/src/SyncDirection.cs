using System;

namespace PELMENIX
{
    /// <summary>
    /// Direction of a sync between the screen controls and the device model.
    /// </summary>
    public enum SyncDirection
    {
        FromDeviceToControl,
        FromControlToDevice
    }
}
