/*
 * Checks two parts of the program that react to outside input. MessageCenter sends each message
 * only to the registered providers whose mode matches, the program's list-view provider among
 * them. BarCodeManager raises codes a scanner types into a window only while it is started, and
 * hands the first code that fits the project's rules to a TryGetBarCode call already waiting;
 * xdotool types into a real form whose messages the test pumps.
 */
using SysaLix.EasyVisionSystem.MessageProvider;
using SysaLix.EVSLib.Message;
using SysaLix.EVSLib.Settings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace SysaLix.EVSLib.Tests
{
    public class MessageAndBarCodeTests
    {
        /// <summary>
        /// Runs posted callbacks at once, on the posting thread.
        /// </summary>
        private sealed class InlineContext : SynchronizationContext
        {
            /// <summary>
            /// Running the callback directly makes the list-view provider's posts finish before
            /// Error or Warn returns, so the list can be checked without a message loop.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => d(state);
        }

        /// <summary>
        /// Records every message shown to it in call order; the mode given when it is made decides
        /// which messages MessageCenter sends it.
        /// </summary>
        private sealed class Recorder : IMessageProvider
        {
            public Recorder(MessageMode mode) => Mode = mode;

            public MessageMode Mode { get; }

            public List<MessageEventArgs> Messages { get; } = new List<MessageEventArgs>();

            public void Show(MessageEventArgs message) => Messages.Add(message);

            public void Dispose()
            {
            }
        }

        [Fact]
        public void MessagesReachTheProvidersOfTheirModes()
        {
            var box = new Recorder(MessageMode.MESSAGE_BOX);
            var tip = new Recorder(MessageMode.DEV_TOOLTIP);
            var list = new List<MessageEventArgs>();
            EventHandler<MessageEventArgs> handler = (s, e) => list.Add(e);
            var previous = SynchronizationContext.Current;
            try
            {
                // The program's list-view provider, made on its UI thread.
                SynchronizationContext.SetSynchronizationContext(new InlineContext());
                MessageCenter.Instance.Register(new ListViewProvider());
                MessageCenter.Instance.Register(box);
                MessageCenter.Instance.Register(tip);
                ListViewProvider.MessageHandler += handler;

                // Both reaches the box and the list, RuntimeState only the list and MessageBox
                // only the box; with no mode given, the last error reaches only the tooltip
                // provider.
                MessageCenter.Instance.Error("camera failed", MessageMode.Both);
                MessageCenter.Instance.Warn("discarded", MessageMode.RuntimeState);
                MessageCenter.Instance.Success("done", MessageMode.MessageBox);
                MessageCenter.Instance.Error("cache failed");
            }
            finally
            {
                // Both the handler and the thread's context are static or shared, so they are
                // restored even if a call throws.
                ListViewProvider.MessageHandler -= handler;
                SynchronizationContext.SetSynchronizationContext(previous);
            }

            Assert.Equal(new[] { "camera failed", "done" }, box.Messages.ConvertAll(x => x.Title));
            // Success is shown with type INFO.
            Assert.Equal(new[] { MessageType.ERROR, MessageType.INFO }, box.Messages.ConvertAll(x => x.Type).ToArray());
            Assert.Equal(new[] { "camera failed", "discarded" }, list.ConvertAll(x => x.Title));
            Assert.Equal(MessageType.WARNING, list[1].Type);
            Assert.Equal(new[] { "cache failed" }, tip.Messages.ConvertAll(x => x.Title));
        }

        /// <summary>
        /// Types text into the window of the given title as the scanner does, ending with Enter,
        /// while the form's thread handles its keys; returns once until() holds.
        /// </summary>
        private static void Scan(Form form, string text, Func<bool> until)
        {
            // xdotool finds the window by its unique title, focuses it and types the text with 20
            // ms between keys; the arguments are split on spaces, so neither title nor text may
            // contain one.
            Process.Start(new ProcessStartInfo("xdotool", $"search --name {form.Text} windowfocus --sync type --delay 20 {text}") { UseShellExecute = false }).WaitForExit();
            Process.Start(new ProcessStartInfo("xdotool", "key Return") { UseShellExecute = false }).WaitForExit();
            // Pumps the form's messages for up to 5 seconds so the scanner sees the keys; nothing
            // is asserted, so a condition that stays false simply waits the full time.
            var end = DateTime.Now.AddSeconds(5);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void ScannedCodesAreRaisedWhenStartedAndAwaitedWhenAsked()
        {
            using (new TempDataFolder())
            using (var form = new Form { Text = "Scan" + Guid.NewGuid().ToString("N") })
            {
                // The rules are the current project's; the scanner listens to the window's keys.
                TempDataFolder.SetUpMachine();
                var project = TempDataFolder.AddProject("P");
                // Codes of 4 to 6 characters fit: LOT1 to LOT3 do, X does not.
                project.SaveSetting(EVSCore.Project.ProjectSettingType.BarCode, new BarCodeSetting { Rules = new IRule[] { new LengthRule { MinLength = 4, MaxLength = 6 } } });
                form.Show();
                Application.DoEvents();
                BarCodeManager.Instance.Scanner = new BarCodeScanner.BarCodeScanner(form.Handle, new BarCodeScanner.HidDevice(), false);
                var raised = new List<string>();
                EventHandler<BarCodeEventArgs> handler = (s, e) => raised.Add(e.Data.BarCode);
                BarCodeManager.BarCodeEventHandler += handler;
                try
                {
                    BarCodeManager.Instance.Stop();
                    // LOT1 is typed while stopped and given the full 5 seconds, yet only LOT2,
                    // typed after Start, may be raised.
                    Scan(form, "LOT1", () => false);
                    BarCodeManager.Instance.Start();
                    Scan(form, "LOT2", () => raised.Count > 0);
                    Assert.Equal(new[] { "LOT2" }, raised);

                    // Codes before the call do not count, codes against the rules are skipped.
                    Assert.Null(BarCodeManager.Instance.TryGetBarCode(50));
                    var waiting = Task.Run(() => BarCodeManager.Instance.TryGetBarCode(5000));
                    // Half a second lets the waiting call begin before any key is typed.
                    Thread.Sleep(500);
                    // Returns once another code is raised or after 5 seconds; either way X is too
                    // short to reach the waiting call.
                    Scan(form, "X", () => raised.Count > 1);
                    Scan(form, "LOT3", () => waiting.IsCompleted);
                    // The waiting call gets LOT3, the first fitting code after it began.
                    Assert.Equal("LOT3", waiting.Result);
                }
                finally
                {
                    BarCodeManager.BarCodeEventHandler -= handler;
                    BarCodeManager.Instance.Scanner = null;
                }
            }
        }
    }
}
