/*
 * Base for biometric login: subclasses supply the device check and prompt, enrolment comes from
 * Settings.UserWantsTouchId, and biometrics are offered only when both hold.
 */
using System.Threading.Tasks;

namespace zennorex.Core
{
	public abstract class AbstractLocalAuthenticationService : ILocalAuthenticationService
	{
		public abstract Task<int> AuthenticateWithBiometricsAsync(string reason);

		public abstract bool CanAuthenticateWithBiometrics();

		public bool CanAndShouldAuthenticateWithBiometics()
		{
			return CanAuthenticateWithBiometrics() && HasUserEnrolledWithBiometrics();
		}

		public bool HasUserEnrolledWithBiometrics()
		{
			return Settings.UserWantsTouchId;
		}
	}
}
