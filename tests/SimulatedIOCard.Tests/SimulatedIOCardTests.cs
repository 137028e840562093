using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Peripheral;
using SysaLix.PluginCore.Plugin;
using System.Collections.Generic;
using System.Threading;
using Xunit;
using SysaLix.Tests;

namespace SysaLix.Plugins.SimulatedIOCard.Tests
{
    /// <summary>
    /// The simulated IO card, found by the plug-in loader and taken from the IO-controller
    /// factory by its model, as 005 and the output writer take the configured card.
    /// </summary>
    public class SimulatedIOCardTests
    {
        public SimulatedIOCardTests()
        {
            PluginStartup.EnsureStarted();
        }

        private static IIOController Card()
        {
            var factory = PluginManager.Instance.GetFactory<IIOControllerFactory>();
            Assert.NotNull(factory);
            string id = new PeripheralModel("Simulated", "IOCard").Id;
            Assert.Contains(id, factory.SupportedBrandModels);
            var card = factory.GetController(id);
            Assert.NotNull(card);
            return card;
        }

        [Fact]
        public void WritesAPortAndReadsItBack()
        {
            var card = Card();
            card.Config(new IOControlSetting { Model = new PeripheralModel("Simulated", "IOCard"), SignalDurationInMs = 150 });
            Assert.True(card.Connect());
            Assert.Equal(150, card.SignalDurationInMs);

            Assert.Equal(0, card.Write(3, 0));
            Assert.Equal(0, card.ReadOutput(3));
            Assert.False(card.IsHighVolt(3));
            Assert.Equal(0, card.Write(3, 1));
            Assert.Equal(1, card.ReadOutput(3));
            Assert.Equal(0, card.WriteBatch(1, 0x5u));
            Assert.Equal(0x5u, card.ReadOutputBatch(1));
            Assert.Equal(1, card.ReadOutput(32));

            Assert.Equal(-1, card.Write(5000, 1));
            Assert.False(string.IsNullOrEmpty(card.LastError));
        }

        [Fact]
        public void InputsAndCombinedInputs()
        {
            var card = Card();
            card.Config(new IOControlSetting
            {
                GroupPorts = new List<IOPortGroupSetting>
                {
                    new IOPortGroupSetting { Port = 100, IoPorts = new List<IoPort> { new IoPort { Port = 1, Level = 1 }, new IoPort { Port = 2, Level = 0 } } },
                },
            });
            Assert.True(card.Connect());
            var simulated = Assert.IsType<SimulatedIOController>(card);
            Assert.True(simulated.SetInput(1, 1));
            Assert.True(simulated.SetInput(2, 0));
            Assert.Equal(1, card.ReadInput(1));
            Assert.Equal(1, card.ReadInput(100));
            Assert.True(simulated.SetInput(2, 1));
            Assert.Equal(0, card.ReadInput(100));
            Assert.Equal(0x6u, card.ReadInputBatch(0));
        }

        [Fact]
        public void SignalPulsesTheOutput()
        {
            var card = Card();
            card.Config(new IOControlSetting());
            Assert.True(card.Connect());
            Assert.Equal(1, card.ReadOutput(7));

            Assert.True(card.Signal(7, 300));
            Thread.Sleep(100);
            Assert.Equal(0, card.ReadOutput(7));
            Thread.Sleep(500);
            Assert.Equal(1, card.ReadOutput(7));

            card.Uninit();
            Assert.Equal(-1, card.ReadOutput(7));
        }
    }
}
