/*
 * Subscribes console handlers to four camera notifications through the provider from
 * StandInCamera.Events, fires each once, then shows that removing one handler silences only that
 * event and that disposing the provider silences all of them.
 */
namespace XElvimexCM140MCLLib.Example
{
    using System;

    internal static class Program
    {
        private static void Main()
        {
            DXElvimexCam camera = new DXElvimexCam();
            _DXElvimexCamEvents_Event events = StandInCamera.Events(camera);
            _DXElvimexCamEvents_OnlineStatusChangedEventHandler online = value => Console.WriteLine("OnlineStatusChanged: " + value);
            events.OnlineStatusChanged += online;
            events.CommPortChanged += port => Console.WriteLine("CommPortChanged: " + port);
            events.ModelNameChanged += name => Console.WriteLine("ModelNameChanged: " + name);
            events.EEPROMAreaChanged += (area, offset, data) => Console.WriteLine("EEPROMAreaChanged: area " + area + ", offset " + offset + ", data " + data);

            StandInCamera.Notify(camera, "OnlineStatusChanged", true);
            StandInCamera.Notify(camera, "CommPortChanged", 3);
            StandInCamera.Notify(camera, "ModelNameChanged", "Model 1");
            // The three values fill all three argument slots that Notify passes; a one-value call
            // leaves the other two at zero.
            StandInCamera.Notify(camera, "EEPROMAreaChanged", 2, 16, 255);

            events.OnlineStatusChanged -= online;
            Console.WriteLine("OnlineStatusChanged handler removed");
            // Prints nothing, since its only handler was removed, while CommPortChanged 4 still
            // prints.
            StandInCamera.Notify(camera, "OnlineStatusChanged", false);
            StandInCamera.Notify(camera, "CommPortChanged", 4);

            ((IDisposable) events).Dispose();
            Console.WriteLine("Provider disposed");
            // After Dispose neither notification prints, as DisposeEndsEverySubscription also
            // checks.
            StandInCamera.Notify(camera, "CommPortChanged", 5);
            StandInCamera.Notify(camera, "ModelNameChanged", "none");
        }
    }
}
