/*
 * Checks password changes. A user's new password replaces the stored hash. A secured password held
 * by the model can be changed, and one the model does not hold is refused.
 */
using System;
using DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects;
using Xunit;

namespace Security.Tests
{
    public class PasswordTests
    {
        [Fact]
        public void ChangeUserPasswordStoresTheNewHash()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            User robin = factory.CreateUser("Robin", "password");

            factory.ChangeUserPassword(robin, "changed");

            Assert.True(factory.ValidatePasswordEquality(robin.Password, "changed"));
            // A mismatch makes ValidatePasswordEquality throw PasswordsDoNotMathchException
            // instead of returning false.
            Assert.Throws<PasswordsDoNotMathchException>(() => factory.ValidatePasswordEquality(robin.Password, "password"));
        }

        [Fact]
        public void ChangeSecuredPasswordSetsThePasswordThatTheModelHolds()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();

            // CreateSecuredPassword also adds the password to the model's Passwords.
            IPassword password = factory.CreateSecuredPassword("00-11", "Communication", "IED1");
            factory.ChangeSecuredPassword(password, "22-33");

            Assert.Same(password, Assert.Single(factory.IEDUMObjects.Passwords));
            Assert.Equal("22-33", password.PasswordValue);
            Assert.Equal("Communication", password.Caption);
            // The new password object is not in the model, so the change is refused with
            // ApplicationException.
            Assert.Throws<ApplicationException>(() => factory.ChangeSecuredPassword(new Password("other"), "44-55"));
        }
    }
}
