/*
 * Checks two helpers from the shared library: the AES string encryption and the INI file reader.
 * The encryption must hide the plain text, give it back with the same key and refuse a different
 * key. The INI reader must match key names exactly, and it must give an empty string for a key
 * that is absent or commented out.
 */
using System.IO;
using System.Security.Cryptography;
using Ixvivel.Common.SecurityEx;
using Ixvivel.Common.Settings;
using Ixvivel.Common.SystemEx;
using Xunit;

namespace RdpManager.Tests
{
    public class CommonTests
    {
        [Fact]
        public void AesStringRoundTripsAndRefusesAWrongKey()
        {
            var cipher = SecurityCrypt.EncryptAesString("Pässwort 123", "key-one");

            Assert.DoesNotContain("Pässwort", cipher);
            Assert.Equal("Pässwort 123", SecurityCrypt.DecryptAesString(cipher, "key-one"));
            // A wrong key throws CryptographicException instead of returning some other text.
            Assert.Throws<CryptographicException>(() => SecurityCrypt.DecryptAesString(cipher, "key-two"));
            // An unset proxy password is read this way when the application password changes.
            Assert.Equal(string.Empty, SecurityCrypt.DecryptAesString(null, "key-one"));
        }

        [Fact]
        public void IniFileReadsAValueAndGivesEmptyForAMissingKey()
        {
            // The start reads System.ini this way (ApplicationController.CheckSystemIni).
            var path = Path.GetTempFileName();
            // An entry whose name begins with the wanted one comes first.
            File.WriteAllText(path, "[Performance]\nSplashDelay = 0\nSplash = 1\n[Debug]\n; DisableSessions=1\n");
            try
            {
                var ini = new IniFile(path);
                // This passes only if the lookup matches the whole key name: a prefix match would
                // return SplashDelay's 0, and IntToBool would then give false.
                Assert.True(ConvertEx.IntToBool(ini.getValue("Performance", "Splash", false)));
                // The commented-out line does not count as the key, so the value is empty, and
                // IntToBool turns that empty string into false on the next line.
                Assert.Equal("", ini.getValue("Debug", "DisableSessions", false));
                Assert.False(ConvertEx.IntToBool(ini.getValue("Debug", "DisableSessions", false)));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
