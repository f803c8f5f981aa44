/*
 * Checks the event provider against the component. Each test gets the provider from
 * StandInCamera.Events, adds or removes handlers that append "name values" strings to a list, and
 * sends notifications with StandInCamera.Notify. It then compares the list with what should have
 * arrived. Adding and removing are checked for count, order and delegate identity, and Dispose for
 * ending every subscription.
 */
namespace XElvimexCM140MCLLib.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using Xunit;

    public class EventTests
    {
        /// <summary>
        /// xUnit builds a new EventTests for each test, so each test starts with its own component
        /// and an empty list.
        /// </summary>
        private readonly DXElvimexCam camera = new DXElvimexCam();
        private readonly List<string> received = new List<string>();

        private void Record(string notification, params object[] values)
        {
            // Values are joined with spaces exactly as the sent list is built, so a bool gives
            // "True" or "False" and three ints give "7 -8 9".
            this.received.Add(notification + " " + string.Join(" ", values));
        }

        [Fact]
        public void NewCreatesTheComponentThroughCom()
        {
            // IsComObject is true only for a runtime-callable wrapper; the cast that follows
            // queries the object for IConnectionPointContainer and throws if the object lacks it.
            Assert.True(Marshal.IsComObject(this.camera));
            Assert.NotNull((IConnectionPointContainer) this.camera);
        }

        [Fact]
        public void EveryNotificationReachesItsHandlerWithItsValues()
        {
            _DXElvimexCamEvents_Event events = StandInCamera.Events(this.camera);
            events.OnlineStatusChanged += v => this.Record("OnlineStatusChanged", v);
            events.SynchronizationStatusChanged += v => this.Record("SynchronizationStatusChanged", v);
            events.SendingToCameraStatusChanged += v => this.Record("SendingToCameraStatusChanged", v);
            events.ReceivingFromCameraStatusChanged += v => this.Record("ReceivingFromCameraStatusChanged", v);
            events.CommPortChanged += v => this.Record("CommPortChanged", v);
            events.ModelNameChanged += v => this.Record("ModelNameChanged", v);
            events.CameraIDChanged += v => this.Record("CameraIDChanged", v);
            events.FirmwareVersionChanged += v => this.Record("FirmwareVersionChanged", v);
            events.UserIDChanged += v => this.Record("UserIDChanged", v);
            events.ShutterModeChanged += v => this.Record("ShutterModeChanged", v);
            events.ShutterSpeedChanged += v => this.Record("ShutterSpeedChanged", v);
            events.ProgrammableExposureChanged += v => this.Record("ProgrammableExposureChanged", v);
            events.TriggerModeChanged += v => this.Record("TriggerModeChanged", v);
            events.TriggerPolarityChanged += v => this.Record("TriggerPolarityChanged", v);
            events.TriggerInputChanged += v => this.Record("TriggerInputChanged", v);
            events.BitAllocationChanged += v => this.Record("BitAllocationChanged", v);
            events.ScanFormatChanged += v => this.Record("ScanFormatChanged", v);
            events.VBinningChanged += v => this.Record("VBinningChanged", v);
            events.GainLevelChanged += v => this.Record("GainLevelChanged", v);
            events.BlackLevelChanged += v => this.Record("BlackLevelChanged", v);
            events.EEPROMAreaChanged += (area, offset, data) => this.Record("EEPROMAreaChanged", area, offset, data);
            List<string> sent = new List<string>();
            int value = 0;
            // Notify finds the method number with the same GetMethods call, so both sides agree on
            // the order within the run.
            foreach (MethodInfo method in typeof(_DXElvimexCamEvents).GetMethods())
            {
                // Each method must take at least one parameter; the first one's type picks the
                // kind of value to send.
                Type type = method.GetParameters()[0].ParameterType;
                // value counts up across methods, so sent values differ from call to call: a bool
                // method reached at 4 sends true, one reached at 5 sends false, and a string
                // method reached at 6 sends "text 6".
                object[] values = method.Name == "EEPROMAreaChanged" ? new object[] { 7, -8, 9 }
                    : new object[] { type == typeof(bool) ? (object) (value++ % 2 == 0) : type == typeof(string) ? (object) ("text " + value++) : value++ };
                StandInCamera.Notify(this.camera, method.Name, values);
                sent.Add(method.Name + " " + string.Join(" ", values));
            }
            ((IDisposable) events).Dispose();
            // Twenty-one is one entry per subscribed event, so a handler that is called twice or
            // not at all changes the count.
            Assert.Equal(21, this.received.Count);
            // The lists are compared right after sending, so every handler must already have run,
            // in sending order.
            Assert.Equal(sent, this.received);
        }

        [Fact]
        public void RemoveEndsOnlyThatHandler()
        {
            _DXElvimexCamEvents_Event events = StandInCamera.Events(this.camera);
            _DXElvimexCamEvents_CommPortChangedEventHandler first = v => this.Record("first", v);
            events.CommPortChanged += first;
            events.CommPortChanged += v => this.Record("second", v);
            events.CommPortChanged -= first;
            // Only the second handler remains, so the single entry "second 2" is expected.
            StandInCamera.Notify(this.camera, "CommPortChanged", 2);
            ((IDisposable) events).Dispose();
            Assert.Equal(new[] { "second 2" }, this.received);
        }

        [Fact]
        public void DisposeEndsEverySubscription()
        {
            _DXElvimexCamEvents_Event events = StandInCamera.Events(this.camera);
            events.OnlineStatusChanged += v => this.Record("OnlineStatusChanged", v);
            events.ModelNameChanged += v => this.Record("ModelNameChanged", v);
            ((IDisposable) events).Dispose();
            // Both sends come after Dispose and must reach no handler, even though neither handler
            // was removed.
            StandInCamera.Notify(this.camera, "OnlineStatusChanged", true);
            StandInCamera.Notify(this.camera, "ModelNameChanged", "gone");
            Assert.Empty(this.received);
        }

        [Fact]
        public void EachAddIsOneSubscriptionAndRemoveOfAnUnknownHandlerChangesNothing()
        {
            _DXElvimexCamEvents_Event events = StandInCamera.Events(this.camera);
            _DXElvimexCamEvents_UserIDChangedEventHandler handler = v => this.Record("UserIDChanged", v);
            // Removing before any add must change nothing and must not throw.
            events.UserIDChanged -= handler;
            events.UserIDChanged += handler;
            // The same delegate added twice makes two subscriptions, so "a" is recorded twice.
            events.UserIDChanged += handler;
            // A new lambda with the same body is a different delegate, so this removes nothing.
            events.UserIDChanged -= v => this.Record("never added", v);
            StandInCamera.Notify(this.camera, "UserIDChanged", "a");
            // One remove ends one of the two subscriptions: "b" arrives once, and after the next
            // remove "c" arrives nowhere.
            events.UserIDChanged -= handler;
            StandInCamera.Notify(this.camera, "UserIDChanged", "b");
            events.UserIDChanged -= handler;
            StandInCamera.Notify(this.camera, "UserIDChanged", "c");
            Assert.Equal(new[] { "UserIDChanged a", "UserIDChanged a", "UserIDChanged b" }, this.received);
        }

        [Fact]
        public void AddAfterTheLastRemoveConnectsAgain()
        {
            _DXElvimexCamEvents_Event events = StandInCamera.Events(this.camera);
            _DXElvimexCamEvents_GainLevelChangedEventHandler handler = v => this.Record("GainLevelChanged", v);
            events.GainLevelChanged += handler;
            // This leaves the event with no handler, so the next add must subscribe again for 5 to
            // arrive.
            events.GainLevelChanged -= handler;
            events.GainLevelChanged += handler;
            StandInCamera.Notify(this.camera, "GainLevelChanged", 5);
            events.GainLevelChanged -= handler;
            Assert.Equal(new[] { "GainLevelChanged 5" }, this.received);
        }
    }
}
