// Stand-in helpers for the example and the tests, compiled into each of them: the step that the
// CLR takes on .NET Framework and Mono lacks (creating the event provider that
// _DXElvimexCamEvents_Event names), and the camera's side of the native stand-in libole32.so
// (sending a notification to the advised sinks).
namespace XElvimexCM140MCLLib
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    internal static class StandInCamera
    {
        [DllImport("ole32")]
        private static extern int DXElvimexCamStandIn_Notify(IntPtr camera, int method, IntPtr arg1, IntPtr arg2, IntPtr arg3);

        /// <summary>
        /// What a cast of the component to _DXElvimexCamEvents_Event gives on .NET Framework: the
        /// provider named by the interface's ComEventInterface attribute, created with the component.
        /// </summary>
        public static _DXElvimexCamEvents_Event Events(object camera)
        {
            ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute) typeof(_DXElvimexCamEvents_Event).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
            return (_DXElvimexCamEvents_Event) Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { camera }, null);
        }

        /// <summary>
        /// Has the stand-in camera send the named notification with the given values (bool, int or
        /// string) to every sink advised now.
        /// </summary>
        public static void Notify(object camera, string notification, params object[] values)
        {
            int method = Array.FindIndex(typeof(_DXElvimexCamEvents).GetMethods(), m => m.Name == notification);
            IntPtr[] args = new IntPtr[3];
            for (int i = 0; i < values.Length; i++)
            {
                args[i] = values[i] is string ? Marshal.StringToBSTR((string) values[i]) : new IntPtr(values[i] is bool ? ((bool) values[i] ? -1 : 0) : (int) values[i]);
            }
            IntPtr unknown = Marshal.GetIUnknownForObject(camera);
            try
            {
                Marshal.ThrowExceptionForHR(DXElvimexCamStandIn_Notify(unknown, method, args[0], args[1], args[2]));
            }
            finally
            {
                Marshal.Release(unknown);
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] is string)
                    {
                        Marshal.FreeBSTR(args[i]);
                    }
                }
            }
        }
    }
}
