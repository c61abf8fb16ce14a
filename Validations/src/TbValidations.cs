/*
 * Static WinForms event handlers that check text box input and block bad entries. Validating
 * handlers set e.Cancel so focus stays in the failing box, the KeyPress handler sets e.Handled to
 * drop a key, and ValidateEmptyMaskedTextbox only returns a result for its caller to act on. No
 * state is shared; each handler casts sender and needs a control of the matching type, or the null
 * result throws.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Validations
{
    public class TbValidations
    {
        #region Masked Textbox Validations
        /// <summary>
        /// Empty text passes, so the field stays optional; otherwise it must be ten digits starting
        /// with 6 to 9, e.g. "9876543210" passes and "5876543210" fails.
        /// </summary>
        public static void ValidationMobNo(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (String.IsNullOrEmpty(textBox.Text))
            {
                return;
            }

            Regex mobileNumberFormat = new Regex(@"^[6-9]\d{9}$");
            if (!mobileNumberFormat.IsMatch(textBox.Text))
            {
                MessageBox.Show("Invalid mobile number", "Mobile number error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each rejected key shows its own message and is discarded, so it never reaches the box.
        /// </summary>
        public static void NumericOnly(object sender, KeyPressEventArgs e)
        {

            // Backspace is let through so the user can still delete digits.
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {

            }
            else
            {
                MessageBox.Show("Please type numeric values only", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand); //Displays messagebox with custom message,title,buttons,icon
                e.Handled = true;
            }
        }
        
        public static void ValidatePAN(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (String.IsNullOrEmpty(textBox.Text))
            {
                return;
            }
            // Accepts five uppercase letters, four digits and one uppercase letter, e.g.
            // "ABCDE1234F"; the match is case sensitive, so lowercase input fails.
            Regex panFormat = new Regex(@"^[A-Z]{5}\d{4}[A-Z]{1}$");
            if (!panFormat.IsMatch(textBox.Text))
            {
                MessageBox.Show("Invalid PAN number", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand); //Displays messagebox with custom message,title,buttons,icon
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// Unlike the other checks, empty text is the failure here rather than a pass.
        /// </summary>
        public static void ValidateEmptyTextbox(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox.TextLength == 0)
            {
                MessageBox.Show("Please don't leave fields empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand); //Displays messagebox with custom message,title,buttons,icon
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shows no message and cancels nothing; false comes only from a completed mask whose text
        /// is exactly this placeholder string, and every other case, an incomplete mask included,
        /// gives true.
        /// </summary>
        public static bool ValidateEmptyMaskedTextbox(object sender, System.EventArgs e)
        {
            MaskedTextBox mask = sender as MaskedTextBox;
            if (mask.MaskCompleted) // Only if the mask is completed
            {
                if (mask.Text == "  -  -")
                {
                    return false;                    
                }
                
            }
            return true;
        }
        
        public static void ValidateTime(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MaskedTextBox mask = sender as MaskedTextBox;
            // Only this exact string fails, so a partly filled time passes.
            if (mask.Text == "  :")
            {
                MessageBox.Show("Please don't leave batch time field empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand); //Displays messagebox with custom message,title,buttons,icon
                e.Cancel = true;
            }
        }

        #endregion
    }
}
