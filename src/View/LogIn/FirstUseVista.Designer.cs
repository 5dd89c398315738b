namespace DalveRo.View.LogIn
{
    partial class FirstUseVista
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFirstLastname = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFirstCorreo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFirstDUI = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFirstTelefono = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dptFirstBirthday = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.txtFirstUser = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtFirstContra = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtFirstContra2 = new System.Windows.Forms.TextBox();
            this.btnRegistrar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Text = "Nombre:";
            this.txtFirstName.Location = new System.Drawing.Point(171, 15);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(200, 20);
            this.txtFirstName.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Text = "Apellido:";
            this.txtFirstLastname.Location = new System.Drawing.Point(171, 45);
            this.txtFirstLastname.Name = "txtFirstLastname";
            this.txtFirstLastname.Size = new System.Drawing.Size(200, 20);
            this.txtFirstLastname.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 78);
            this.label3.Name = "label3";
            this.label3.Text = "Correo:";
            this.txtFirstCorreo.Location = new System.Drawing.Point(171, 75);
            this.txtFirstCorreo.Name = "txtFirstCorreo";
            this.txtFirstCorreo.Size = new System.Drawing.Size(200, 20);
            this.txtFirstCorreo.TabIndex = 2;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 108);
            this.label4.Name = "label4";
            this.label4.Text = "DUI:";
            this.txtFirstDUI.Location = new System.Drawing.Point(171, 105);
            this.txtFirstDUI.Name = "txtFirstDUI";
            this.txtFirstDUI.Size = new System.Drawing.Size(200, 20);
            this.txtFirstDUI.TabIndex = 3;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 138);
            this.label5.Name = "label5";
            this.label5.Text = "Teléfono:";
            this.txtFirstTelefono.Location = new System.Drawing.Point(171, 135);
            this.txtFirstTelefono.Name = "txtFirstTelefono";
            this.txtFirstTelefono.Size = new System.Drawing.Size(200, 20);
            this.txtFirstTelefono.TabIndex = 4;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 168);
            this.label6.Name = "label6";
            this.label6.Text = "Fecha de nacimiento:";
            this.dptFirstBirthday.Location = new System.Drawing.Point(171, 165);
            this.dptFirstBirthday.Name = "dptFirstBirthday";
            this.dptFirstBirthday.Size = new System.Drawing.Size(200, 20);
            this.dptFirstBirthday.TabIndex = 5;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 198);
            this.label7.Name = "label7";
            this.label7.Text = "Usuario:";
            this.txtFirstUser.Location = new System.Drawing.Point(171, 195);
            this.txtFirstUser.Name = "txtFirstUser";
            this.txtFirstUser.Size = new System.Drawing.Size(200, 20);
            this.txtFirstUser.TabIndex = 6;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 228);
            this.label8.Name = "label8";
            this.label8.Text = "Contraseña:";
            this.txtFirstContra.Location = new System.Drawing.Point(171, 225);
            this.txtFirstContra.Name = "txtFirstContra";
            this.txtFirstContra.Size = new System.Drawing.Size(200, 20);
            this.txtFirstContra.TabIndex = 7;
            this.txtFirstContra.UseSystemPasswordChar = true;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 258);
            this.label9.Name = "label9";
            this.label9.Text = "Confirmar contraseña:";
            this.txtFirstContra2.Location = new System.Drawing.Point(171, 255);
            this.txtFirstContra2.Name = "txtFirstContra2";
            this.txtFirstContra2.Size = new System.Drawing.Size(200, 20);
            this.txtFirstContra2.TabIndex = 8;
            this.txtFirstContra2.UseSystemPasswordChar = true;
            this.btnRegistrar.Location = new System.Drawing.Point(171, 290);
            this.btnRegistrar.Name = "btnRegistrar";
            this.btnRegistrar.Size = new System.Drawing.Size(100, 23);
            this.btnRegistrar.TabIndex = 9;
            this.btnRegistrar.Text = "Registrar";
            this.btnRegistrar.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 350);
            this.Controls.Add(this.btnRegistrar);
            this.Controls.Add(this.txtFirstContra2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtFirstContra);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtFirstUser);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dptFirstBirthday);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtFirstTelefono);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtFirstDUI);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtFirstCorreo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtFirstLastname);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.label1);
            this.Name = "FirstUseVista";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Primer uso: registrar administrador";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtFirstLastname;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox txtFirstCorreo;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox txtFirstDUI;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox txtFirstTelefono;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.DateTimePicker dptFirstBirthday;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox txtFirstUser;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox txtFirstContra;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox txtFirstContra2;
        public System.Windows.Forms.Button btnRegistrar;
    }
}
