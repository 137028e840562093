using SysaLix.EasyVisionSystem.MessageProvider;
using SysaLix.EVSLib.Message;
using SysaLix.EVSLib.Settings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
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
            public override void Post(SendOrPostCallback d, object state) => d(state);
        }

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

                MessageCenter.Instance.Error("camera failed", MessageMode.Both);
                MessageCenter.Instance.Warn("discarded", MessageMode.RuntimeState);
                MessageCenter.Instance.Success("done", MessageMode.MessageBox);
                MessageCenter.Instance.Error("cache failed");
            }
            finally
            {
                ListViewProvider.MessageHandler -= handler;
                SynchronizationContext.SetSynchronizationContext(previous);
            }

            Assert.Equal(new[] { "camera failed", "done" }, box.Messages.ConvertAll(x => x.Title));
            Assert.Equal(new[] { MessageType.ERROR, MessageType.INFO }, box.Messages.ConvertAll(x => x.Type).ToArray());
            Assert.Equal(new[] { "camera failed", "discarded" }, list.ConvertAll(x => x.Title));
            Assert.Equal(MessageType.WARNING, list[1].Type);
            Assert.Equal(new[] { "cache failed" }, tip.Messages.ConvertAll(x => x.Title));
        }

        [Fact]
        public void ScannedCodesAreRaisedWhenStartedAndAwaitedWhenAsked()
        {
            using (new TempDataFolder())
            {
                // The rules are the current project's.
                TempDataFolder.SetUpMachine();
                var project = TempDataFolder.AddProject("P");
                project.SaveSetting(EVSCore.Project.ProjectSettingType.BarCode, new BarCodeSetting { Rules = new IRule[] { new LengthRule { MinLength = 4, MaxLength = 6 } } });
                var raised = new List<string>();
                EventHandler<BarCodeEventArgs> handler = (s, e) => raised.Add(e.Data.BarCode);
                BarCodeManager.BarCodeEventHandler += handler;
                try
                {
                    BarCodeManager.Instance.Stop();
                    BarCodeManager.Instance.Receive("LOT1");
                    BarCodeManager.Instance.Start();
                    BarCodeManager.Instance.Receive(" LOT2 ");
                    Assert.Equal(new[] { "LOT2" }, raised);

                    // Codes before the call do not count, codes against the rules are skipped.
                    Assert.Null(BarCodeManager.Instance.TryGetBarCode(50));
                    var waiting = Task.Run(() => BarCodeManager.Instance.TryGetBarCode(5000));
                    Thread.Sleep(500);
                    BarCodeManager.Instance.Receive("X");
                    BarCodeManager.Instance.Receive("LOT3");
                    Assert.Equal("LOT3", waiting.Result);
                }
                finally
                {
                    BarCodeManager.BarCodeEventHandler -= handler;
                }
            }
        }
    }
}
