/*
 * Re-prompts for credentials and closes only after the login service accepts an account from the
 * current school. The login click rejects empty fields, posts both values through API.PostRequest,
 * then checks the returned status and school ID before calling Close. A separate button toggles
 * password masking and swaps the eye icon.
 */
using Models;
using Response;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Request
{
    public class ReAuth : Form
    {
        private IContainer components;
        private Button btnPwdShow;
        private Label label1;
        private Label lblpassword;
        private Label lblusername;
        private TextBox txtPassword;
        private TextBox txtUsername;
        private Button btnlogin;

        public ReAuth()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every failed check returns early and leaves the form open, so the user can retry without
        /// reopening it.
        /// </summary>
        private async void btnlogin_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtUsername.Text))
            {
                MessageBox.Show("Please enter username", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                MessageBox.Show("Please enter password", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            List<KeyValuePair<string, string>> DataList = new List<KeyValuePair<string, string>>();
            DataList.Add(new KeyValuePair<string, string>("username", txtUsername.Text));
            DataList.Add(new KeyValuePair<string, string>("password", txtPassword.Text));

            StandardResponse ar = await API.PostRequest(DataList, "https://school-service.example/api/user/login");

            // Only a successful login of another school's account gets this warning; a failure
            // shows the service's own message below.
            if (ar.Status == Status.SUCCESS && ar.SchoolID != SchoolData.SchoolID)
            {
                MessageBox.Show("Please login with same username and password", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (ar.Status != Status.SUCCESS)
            {
                MessageBox.Show(ar.Msg, ar.Status, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Reached only when the status is SUCCESS and the school ID matches
            // SchoolData.SchoolID.
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void btnPwdShow_Click(object sender, EventArgs e)
        {
            // Flips masking first, then picks the icon from the new state: masked shows eye_close
            // and unmasked shows eye_open.
            txtPassword.UseSystemPasswordChar = !txtPassword.UseSystemPasswordChar;
            if (txtPassword.UseSystemPasswordChar)
                btnPwdShow.BackgroundImage = Properties.Resources.eye_close;
            else
                btnPwdShow.BackgroundImage = Properties.Resources.eye_open;
        }

        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call releases the container; a finalizer pass (disposing
            // false) skips it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The password box starts masked with the eye_close icon, which matches the state the
        /// toggle expects on its first click.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPwdShow = new Button();
            this.label1 = new Label();
            this.lblpassword = new Label();
            this.lblusername = new Label();
            this.txtPassword = new TextBox();
            this.txtUsername = new TextBox();
            this.btnlogin = new Button();
            this.SuspendLayout();
            // 
            // btnPwdShow
            // 
            this.btnPwdShow.BackgroundImage = Properties.Resources.eye_close;
            this.btnPwdShow.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnPwdShow.FlatAppearance.BorderSize = 0;
            this.btnPwdShow.FlatStyle = FlatStyle.Flat;
            this.btnPwdShow.Font = new Font("Arial", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPwdShow.ForeColor = Color.Maroon;
            this.btnPwdShow.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnPwdShow.Location = new Point(437, 174);
            this.btnPwdShow.Name = "btnPwdShow";
            this.btnPwdShow.Size = new Size(32, 32);
            this.btnPwdShow.TabIndex = 44;
            this.btnPwdShow.UseVisualStyleBackColor = true;
            this.btnPwdShow.Click += new EventHandler(this.btnPwdShow_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.MintCream;
            this.label1.Font = new Font("Lucida Handwriting", 27.75F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(126, 35);
            this.label1.Name = "label1";
            this.label1.Size = new Size(258, 48);
            this.label1.TabIndex = 43;
            this.label1.Text = "Login Here";
            // 
            // lblpassword
            // 
            this.lblpassword.AutoSize = true;
            this.lblpassword.BackColor = Color.FromArgb(192, 192, 255);
            this.lblpassword.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblpassword.ForeColor = Color.Maroon;
            this.lblpassword.Location = new Point(67, 178);
            this.lblpassword.Name = "lblpassword";
            this.lblpassword.Size = new Size(109, 24);
            this.lblpassword.TabIndex = 42;
            this.lblpassword.Text = "Password:";
            // 
            // lblusername
            // 
            this.lblusername.AutoSize = true;
            this.lblusername.BackColor = Color.FromArgb(192, 192, 255);
            this.lblusername.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblusername.ForeColor = Color.Maroon;
            this.lblusername.Location = new Point(67, 114);
            this.lblusername.Name = "lblusername";
            this.lblusername.Size = new Size(111, 24);
            this.lblusername.TabIndex = 41;
            this.lblusername.Text = "Username:";
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Location = new Point(181, 174);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(250, 32);
            this.txtPassword.TabIndex = 38;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtUsername
            // 
            this.txtUsername.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtUsername.Location = new Point(181, 110);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(250, 32);
            this.txtUsername.TabIndex = 37;
            // 
            // btnlogin
            // 
            this.btnlogin.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnlogin.ForeColor = Color.Maroon;
            this.btnlogin.Location = new Point(205, 247);
            this.btnlogin.Name = "btnlogin";
            this.btnlogin.Size = new Size(108, 33);
            this.btnlogin.TabIndex = 39;
            this.btnlogin.Text = "Login";
            this.btnlogin.UseVisualStyleBackColor = true;
            this.btnlogin.Click += new EventHandler(this.btnlogin_Click);
            // 
            // ReAuth
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.DarkCyan;
            this.ClientSize = new Size(511, 331);
            this.Controls.Add(this.btnPwdShow);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblpassword);
            this.Controls.Add(this.lblusername);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.btnlogin);
            this.Font = new Font("Microsoft Sans Serif", 15.75F);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ReAuth";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ReAuth";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
