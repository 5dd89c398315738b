namespace DalveRo.View.RestaurarContra.Metodos
{
    partial class PorCorreoVista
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
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.btnEnviar = new System.Windows.Forms.Button();
            this.lblMensaje = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.btnComprobarPin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Usuario:";
            this.txtUsuario.Location = new System.Drawing.Point(80, 12);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(200, 20);
            this.txtUsuario.TabIndex = 0;
            this.btnEnviar.Location = new System.Drawing.Point(295, 11);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(100, 23);
            this.btnEnviar.TabIndex = 1;
            this.btnEnviar.Text = "Enviar PIN";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.lblMensaje.Location = new System.Drawing.Point(12, 45);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(536, 70);
            this.lblMensaje.Text = "";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 128);
            this.label2.Name = "label2";
            this.label2.Text = "PIN:";
            this.txtPin.Location = new System.Drawing.Point(80, 125);
            this.txtPin.MaxLength = 4;
            this.txtPin.Name = "txtPin";
            this.txtPin.Size = new System.Drawing.Size(60, 20);
            this.txtPin.TabIndex = 2;
            this.btnComprobarPin.Location = new System.Drawing.Point(155, 124);
            this.btnComprobarPin.Name = "btnComprobarPin";
            this.btnComprobarPin.Size = new System.Drawing.Size(110, 23);
            this.btnComprobarPin.TabIndex = 3;
            this.btnComprobarPin.Text = "Comprobar PIN";
            this.btnComprobarPin.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 170);
            this.Controls.Add(this.btnComprobarPin);
            this.Controls.Add(this.txtPin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.label1);
            this.Name = "PorCorreoVista";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Restaurar por correo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtUsuario;
        public System.Windows.Forms.Button btnEnviar;
        public System.Windows.Forms.Label lblMensaje;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtPin;
        public System.Windows.Forms.Button btnComprobarPin;
    }
}
