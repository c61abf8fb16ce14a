/*
 * Checks the TbValidations event handlers by calling them directly on newly built text boxes, then
 * comparing the message Ui.Answer reports and the state left in the event args. Validating
 * handlers go through the Validate helper, which also ties any warning to Cancel; the key-press
 * and masked-date checks call Ui directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Validations;
using Xunit;

namespace Tests
{
    public class ValidationsTests
    {
        /// <summary>
        /// Calls a Validating handler the way the form's event does and returns the warning shown
        /// (null if none); focus is kept exactly when a warning shows.
        /// </summary>
        static string Validate(CancelEventHandler handler, Func<Control> control)
        {
            var e = new CancelEventArgs();
            // The control is built inside the delegate, so it is created only when Ui.Answer runs
            // the handler.
            string shown = Ui.Answer("OK", () => handler(control(), e));
            Assert.Equal(shown != null, e.Cancel);
            return shown;
        }

        [Fact]
        public void MobileNumberNeedsTenDigitsStartingSixToNine()
        {
            Assert.Null(Validate(TbValidations.ValidationMobNo, () => new TextBox { Text = "9876543210" }));
            // An empty box gets no warning, so the mobile check accepts blank input.
            Assert.Null(Validate(TbValidations.ValidationMobNo, () => new TextBox()));
            // Ten digits are not enough on their own: a leading 5 is refused.
            Assert.Equal("Invalid mobile number", Validate(TbValidations.ValidationMobNo, () => new TextBox { Text = "5876543210" }));
        }

        [Fact]
        public void PanNeedsFiveLettersFourDigitsOneLetter()
        {
            Assert.Null(Validate(TbValidations.ValidatePAN, () => new TextBox { Text = "ABCDE1234F" }));
            // The same pattern in lowercase is refused, so the letter check is case-sensitive.
            Assert.Equal("Invalid PAN number", Validate(TbValidations.ValidatePAN, () => new TextBox { Text = "abcde1234f" }));
        }

        [Fact]
        public void EmptyTextboxWarnsAndCancels()
        {
            Assert.Null(Validate(TbValidations.ValidateEmptyTextbox, () => new TextBox { Text = "x" }));
            Assert.Equal("Please don't leave fields empty", Validate(TbValidations.ValidateEmptyTextbox, () => new TextBox()));
        }

        [Fact]
        public void EmptyBatchTimeWarnsAndCancels()
        {
            // Four digits fill the mask's digit slots; the colon is a literal and is not typed.
            Assert.Null(Validate(TbValidations.ValidateTime, () => new MaskedTextBox("90:00") { Text = "0930" }));
            Assert.Equal("Please don't leave batch time field empty", Validate(TbValidations.ValidateTime, () => new MaskedTextBox("90:00")));
        }

        [Fact]
        public void NumericOnlyRefusesNonDigitKeys()
        {
            // A digit and a backspace must both pass with Handled left false, so editing keys
            // still work.
            foreach (char key in "7\b")
            {
                var e = new KeyPressEventArgs(key);
                Assert.Null(Ui.Answer("OK", () => TbValidations.NumericOnly(new TextBox(), e)));
                Assert.False(e.Handled);
            }
            var letter = new KeyPressEventArgs('a');
            Assert.Equal("Please type numeric values only", Ui.Answer("OK", () => TbValidations.NumericOnly(new TextBox(), letter)));
            // Setting Handled to true is what keeps the letter out of the box.
            Assert.True(letter.Handled);
        }

        [Fact]
        public void EmptyMaskedDateIsReported()
        {
            // This handler returns a bool through Ui.Invoke instead of cancelling: false for an
            // unfilled mask, true once eight digits fill it.
            Assert.False(Ui.Invoke(() => TbValidations.ValidateEmptyMaskedTextbox(new MaskedTextBox("99-99-9999"), EventArgs.Empty)));
            Assert.True(Ui.Invoke(() => TbValidations.ValidateEmptyMaskedTextbox(new MaskedTextBox("99-99-9999") { Text = "15012024" }, EventArgs.Empty)));
        }
    }
}
