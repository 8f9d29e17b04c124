/*
 * Tests the environment settings that readFromRegistry builds from Mono's registry under the local
 * machine tree. Each test starts and ends with the program's keys deleted under both the local
 * machine and current user hives. Dispose reads again after cleaning, so the static SeriesV values
 * go back to their defaults for later tests. An item counts only when "Enabled" is "True" on the
 * tree root, its group and the item key, with its value stored under the item's own name.
 */
using System;
using Microsoft.Win32;
using Xunit;
using SeriesV = Environment.SeriesV;

namespace Intellispec.Tests
{
    // The settings tree that each program reads at its start (Environment.Environment.readFromRegistry)
    // from HKLM\Software\Selmerix Technology Inc.\Jalronex\Environment, in Mono's own registry.
    public class EnvironmentSettingsTests : IDisposable
    {
        const string Company = @"Software\Selmerix Technology Inc.";
        const string Tree = Company + @"\Jalronex\Environment";

        public EnvironmentSettingsTests() { Clean(); }
        /// <summary>
        /// Reading after cleaning resets the static settings that a test changed.
        /// </summary>
        public void Dispose() { Clean(); Environment.Environment.readFromRegistry(); }

        static void Clean()
        {
            // false makes the delete quiet when the key is already absent.
            Registry.LocalMachine.DeleteSubKeyTree(Company + @"\Jalronex", false);
            Registry.CurrentUser.DeleteSubKeyTree(Company + @"\Jalronex SeriesV", false);
        }

        // Enables each key of a group and its item, as the tree keeps them, and returns the item's key.
        static RegistryKey EnabledItemKey(string group, string item)
        {
            // The path grows from the root to root\group and then root\group\item, and each level
            // gets Enabled=True.
            string path = Tree;
            foreach (string part in new[] { "", group, item })
            {
                path += part.Length > 0 ? "\\" + part : "";
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
                    key.SetValue("Enabled", "True");
            }
            // Returns the item key opened afresh; the caller disposes it.
            return Registry.LocalMachine.CreateSubKey(path);
        }

        [Fact]
        public void AnEmptyRegistryGivesTheDefaults()
        {
            Environment.Environment.readFromRegistry();

            Assert.Equal(-1, SeriesV.UserInterface.SystemScreenIndex.Value);
            Assert.Equal(300, SeriesV.UserInterface.TimerUIYieldMilliseconds.Value);
            Assert.True(SeriesV.Startup.AutoLogIn.Off);
            // With nothing enabled, no items or values are listed.
            Assert.Empty(Environment.Environment.getEnabledItemsAndValues());
        }

        [Fact]
        public void AChangeIsWrittenToTheRegistryAndReadBack()
        {
            Environment.Environment.readFromRegistry();
            // The setter writes to the registry at once, as the key check that follows shows.
            SeriesV.Startup.AutoLogIn.On = true;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Tree + @"\Startup\AutoLogIn"))
                Assert.Equal("True", key.GetValue("Enabled"));
            Environment.Environment.readFromRegistry();
            Assert.True(SeriesV.Startup.AutoLogIn.On);

            SeriesV.Startup.AutoLogIn.On = false;
            Environment.Environment.readFromRegistry();
            Assert.True(SeriesV.Startup.AutoLogIn.Off);

            using (RegistryKey key = EnabledItemKey("UserInterface", "SystemScreenIndex"))
                key.SetValue("SystemScreenIndex", 2, RegistryValueKind.DWord);
            Environment.Environment.readFromRegistry();
            Assert.Equal(2, SeriesV.UserInterface.SystemScreenIndex.Value);
            // Entries are listed as "SeriesV.<group>.<item>=<value>".
            Assert.Contains("SeriesV.UserInterface.SystemScreenIndex=2", Environment.Environment.getEnabledItemsAndValues());
        }

        [Fact]
        public void AValueOfTheWrongTypeLeavesTheDefault()
        {
            using (RegistryKey key = EnabledItemKey("UserInterface", "TimerUIYieldMilliseconds"))
                key.SetValue("TimerUIYieldMilliseconds", "fast", RegistryValueKind.String);
            Environment.Environment.readFromRegistry();

            Assert.Equal(300, SeriesV.UserInterface.TimerUIYieldMilliseconds.Value);
            Assert.Empty(Environment.Environment.getEnabledItemsAndValues());
        }
    }
}
