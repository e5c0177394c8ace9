/*
 * Tests three static helpers of GeneratorClass. The first packs a folder into an archive and
 * unpacks it again. The second matches an answer against a string that may hold an alternative.
 * The third builds a Visual Studio 6 program path from a registry value.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace GalneRa.Tests
{
    public class GeneratorClassTests
    {
        static string NewFolder()
        {
            // The trailing separator lets the tests and helpers join file names by plain
            // concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "galnera" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void CompressTopicAndDeCompressTopicRoundTripAFolder()
        {
            string source = NewFolder(), store = NewFolder(), output = NewFolder();
            File.WriteAllText(source + "a.txt", "第一题");
            // The bytes 0 and 255 check that binary content survives the round trip unchanged.
            File.WriteAllBytes(source + "b.bin", new byte[] { 0, 1, 2, 255 });

            // The archive is named "7Que4" in the store folder. The unpacking call is expected to
            // find it from the folder, "7" and 4.
            GeneratorClass.CompressTopic(source, store + "7Que4");
            GeneratorClass.DeCompressTopic(store, "7", 4, true, output);

            Assert.Equal("第一题", File.ReadAllText(output + "a.txt"));
            Assert.Equal(new byte[] { 0, 1, 2, 255 }, File.ReadAllBytes(output + "b.bin"));
        }

        [Fact]
        public void CheckCFAnswerStrAcceptsEitherAlternativeOrTheWholeAnswerWithoutThem()
        {
            // Matching ignores case: "b" and "a" match "B" and "A". "C" and an empty string do not
            // match.
            Assert.True(GeneratorClass.CheckCFAnswerStr("A（或 B）", "b"));
            Assert.True(GeneratorClass.CheckCFAnswerStr("A（或 B）", "a"));
            Assert.False(GeneratorClass.CheckCFAnswerStr("A（或 B）", "C"));
            Assert.False(GeneratorClass.CheckCFAnswerStr("A（或 B）", ""));
            // Without the "（或 " marker the whole answer string is the one accepted.
            Assert.True(GeneratorClass.CheckCFAnswerStr("A", "A"));
        }

        [Fact]
        public void GetRegVisualPathReadsTheSetupKeyAndIsEmptyWithoutIt()
        {
            const string keyName = @"SOFTWARE\Microsoft\VisualStudio\6.0\Setup";
            // Passing false makes the delete a no-op when the key is absent. Both this and the
            // create need write access to HKEY_LOCAL_MACHINE.
            Registry.LocalMachine.DeleteSubKeyTree(keyName, false);
            Assert.Equal("", GeneratorClass.GetRegVisualPath("B"));

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyName))
                key.SetValue("VsCommonDir", @"C:\VS\");
            try
            {
                // Each tool path is VsCommonDir plus a fixed suffix: "B" gives VB98\VB6.EXE, "N"
                // gives MSDev98\Bin\MSDEV.EXE, and any other letter gives "".
                Assert.Equal(@"C:\VS\VB98\VB6.EXE", GeneratorClass.GetRegVisualPath("B"));
                Assert.Equal(@"C:\VS\MSDev98\Bin\MSDEV.EXE", GeneratorClass.GetRegVisualPath("N"));
                Assert.Equal("", GeneratorClass.GetRegVisualPath("X"));
            }
            finally
            {
                // The key is removed even when an assertion fails, so later runs start without it.
                Registry.LocalMachine.DeleteSubKeyTree(keyName, false);
            }
        }
    }
}
