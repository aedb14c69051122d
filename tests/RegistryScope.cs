/*
 * Test helper owning a fixed list of HKLM keys: it deletes their trees when created and when
 * disposed, and Set writes string values in between.
 */
using System;
using Microsoft.Win32;

namespace MVCProjectWizard.Tests
{
    /// <summary>
    /// Writes registry keys under HKLM for one test and removes them afterwards.
    /// </summary>
    internal sealed class RegistryScope : IDisposable
    {
        private readonly string[] _keys;

        public RegistryScope(params string[] keys)
        {
            _keys = keys;
            // Clearing at construction gives each test a known start even if an earlier run left
            // keys behind.
            Dispose();
        }

        public void Set(string key, string name, string value)
        {
            // Keys written here are removed later only if they lie under a listed key.
            using (RegistryKey created = Registry.LocalMachine.CreateSubKey(key))
            {
                created.SetValue(name, value);
            }
        }

        public void Dispose()
        {
            foreach (string key in _keys)
            {
                // A key that is already gone is skipped instead of throwing, so Dispose can run
                // twice.
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
            }
        }
    }
}
