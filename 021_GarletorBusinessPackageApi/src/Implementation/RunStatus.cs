/*
 * Controls use of the package API through a license checkout. The checkout is shared by all
 * instances through a static field guarded by a lock. GetParameters hands out four random values
 * and remembers them. SetParameters checks four answers derived from those values against fixed
 * constants; if all of them match, the next CheckLicense call returns without checking out. That
 * pass is used up by that one call.
 */
using System;
using Garletor.Core.Licensing;
using System.Xml.Serialization;
using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Implementation of <see cref="IRunStatus"></see> interface.
    /// </summary>
    internal class RunStatus : IRunStatus
    {
        #region private
        private const string FEATURE = "package_api";
        private const string FEATURE_VERSION = "1.0";
        /// <summary>
        /// Set by SetParameters and cleared by the first CheckLicense that sees it, so one matching
        /// answer skips exactly one check.
        /// </summary>
        private bool _isDisabled = false;
        private Random _rnd;

        private int _val1;
        private int _val2;
        private int _val3;
        private int _val4;

        // used to create the licensing object only once
        private static object _syncObject = new object();
        private static Garletor.Core.Licensing.License _license = null;
        #endregion

        #region IRunStatus Members

        /// <summary>
        /// Check the License.
        /// </summary>
        public void CheckLicense()
        {
            if (_isDisabled)
            {
                // for testing purpose					
                _isDisabled = false;
                return;
            }

            // The lock ensures that concurrent first calls create only one license. Later calls
            // find _license set and return without checking out again.
            lock (_syncObject)
            {
                if (_license == null)
                {
                    try
                    {
                        _license = new License();
                        _license.CheckOut(FEATURE, FEATURE_VERSION, Environment.UserName,
                            Environment.MachineName,
                            LicenseCheckOutMode.CheckPackage,
                            LicenseReusePolicy.EnableMultipleUse);
                    }
                    catch (Exception)
                    {
                        // Resetting to null on failure makes the next call retry the checkout
                        // instead of treating the failed object as a license. The exception is
                        // still rethrown to the caller.
                        _license = null;
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Get the parameters.
        /// </summary>
        public void GetParameters(out int val1, out int val2, out int val3, out int val4)
        {
            // Each call overwrites the stored values, so answers are checked only against the most
            // recent GetParameters call on this instance.
            val1 = _val1 = Rnd.Next();
            val2 = _val2 = Rnd.Next();
            val3 = _val3 = Rnd.Next();
            val4 = _val4 = Rnd.Next();
        }

        /// <summary>
        /// Set the parameters.
        /// </summary>
        public void SetParameters(int val1, int val2, int val3, int val4)
        {
            _isDisabled = CheckValues(val1, val2, val3, val4);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The Random instance is created on first use and kept per instance.
        /// </summary>
        private Random Rnd
        {
            get
            {
                if (_rnd == null)
                {
                    _rnd = new Random();
                }

                return _rnd;
            }
        }
    
        /// <summary>
        /// Another "implementation hack".
        /// </summary>
        private bool CheckValues(int val1, int val2, int val3, int val4)
        {
            // Each answer is compared with a different stored value, shifted by one position,
            // XORed with its own constant and truncated back to int. All four must match.
            long check2 = _val2 ^ 2844538771;
            long check3 = _val3 ^ 2844538772;
            long check4 = _val4 ^ 2844538773;
            long check1 = _val1 ^ 2844538774;

            return val1 == (int)check2 && val2 == (int)check3 && val3 == (int)check4 && val4 == (int)check1;
        }
        #endregion
    }
}
