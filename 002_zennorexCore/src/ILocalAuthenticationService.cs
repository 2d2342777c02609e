/*
 * Declares biometric capability checks that answer synchronously, and one async authentication
 * call that takes a reason string.
 */
using System.Threading.Tasks;

namespace zennorex.Core
{
	public interface ILocalAuthenticationService
	{
        bool CanAuthenticateWithBiometrics();
        bool HasUserEnrolledWithBiometrics();
		bool CanAndShouldAuthenticateWithBiometics();
        Task<int> AuthenticateWithBiometricsAsync(string reason);
    }
}
