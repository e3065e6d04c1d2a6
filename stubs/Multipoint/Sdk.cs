// Stand-in for the multi-mouse SDK, written from its callers in MainWindow: the system mouse is
// its one device, and device removal is never raised.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Microsoft.Multipoint.Sdk
{
    public class MultipointSdk
    {
        public static MultipointSdk Instance { get; } = new MultipointSdk();

        public List<DeviceInfo> MouseDeviceList { get; } = new List<DeviceInfo>();

        public event EventHandler<DeviceNotifyEventArgs> DeviceArrivalEvent;

        public event EventHandler<DeviceNotifyEventArgs> DeviceRemoveCompleteEvent;

        internal DeviceInfo SystemMouse;

        /// <summary>
        /// Adds the system mouse, turns its moves over the window into multipoint mouse moves, and
        /// announces it once the caller (the window's Loaded handler) has returned.
        /// </summary>
        public void Register(Window window)
        {
            SystemMouse = new DeviceInfo("SystemMouse") { DeviceVisual = new MultipointMouseDevice() };
            MouseDeviceList.Add(SystemMouse);
            window.MouseMove += (sender, e) =>
            {
                SystemMouse.DeviceVisual.Position = window.PointToScreen(e.GetPosition(window));
                window.RaiseEvent(new MultipointMouseEventArgs(MultipointMouseEvents.MultipointMouseMoveEvent, SystemMouse));
            };
            window.Dispatcher.BeginInvoke(new Action(() =>
                DeviceArrivalEvent?.Invoke(this, new DeviceNotifyEventArgs(SystemMouse))));
        }
    }

    public class DeviceInfo
    {
        public DeviceInfo(string deviceId)
        {
            DeviceId = deviceId;
        }

        public string DeviceId { get; }

        public int Id { get; set; }

        public MultipointMouseDevice DeviceVisual { get; internal set; }
    }

    public class MultipointMouseDevice
    {
        /// <summary>The pointer in screen coordinates.</summary>
        public Point Position { get; internal set; }

        public void SetPosition(int x, int y)
        {
            Position = new Point(x, y);
        }
    }

    public class MultipointMouseEventArgs : RoutedEventArgs
    {
        public MultipointMouseEventArgs(RoutedEvent routedEvent, DeviceInfo deviceInfo) : base(routedEvent)
        {
            DeviceInfo = deviceInfo;
        }

        public DeviceInfo DeviceInfo { get; }
    }

    public class DeviceNotifyEventArgs : EventArgs
    {
        public DeviceNotifyEventArgs(DeviceInfo deviceInfo)
        {
            DeviceInfo = deviceInfo;
        }

        public DeviceInfo DeviceInfo { get; }
    }

    public static class MultipointMouseEvents
    {
        public static readonly RoutedEvent MultipointMouseMoveEvent = EventManager.RegisterRoutedEvent(
            "MultipointMouseMove", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MultipointMouseEvents));

        public static void AddMultipointMouseMoveHandler(UIElement element, RoutedEventHandler handler)
        {
            element.AddHandler(MultipointMouseMoveEvent, handler);
        }
    }
}
