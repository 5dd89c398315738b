namespace DalveRo.View.RestaurarContra.Metodos
{
    partial class PreguntasVista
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
            this.btnBuscar = new System.Windows.Forms.Button();
            this.panelPreguntas = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbPregunta1 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRespuesta1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbPregunta2 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtRespuesta2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbPregunta3 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtRespuesta3 = new System.Windows.Forms.TextBox();
            this.btnComprobar = new System.Windows.Forms.Button();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.panelPreguntas.SuspendLayout();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Usuario:";
            this.txtUsuario.Location = new System.Drawing.Point(108, 12);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(200, 20);
            this.txtUsuario.TabIndex = 0;
            this.btnBuscar.Location = new System.Drawing.Point(323, 11);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(100, 23);
            this.btnBuscar.TabIndex = 1;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.panelPreguntas.Controls.Add(this.label2);
            this.panelPreguntas.Controls.Add(this.cmbPregunta1);
            this.panelPreguntas.Controls.Add(this.label3);
            this.panelPreguntas.Controls.Add(this.txtRespuesta1);
            this.panelPreguntas.Controls.Add(this.label4);
            this.panelPreguntas.Controls.Add(this.cmbPregunta2);
            this.panelPreguntas.Controls.Add(this.label5);
            this.panelPreguntas.Controls.Add(this.txtRespuesta2);
            this.panelPreguntas.Controls.Add(this.label6);
            this.panelPreguntas.Controls.Add(this.cmbPregunta3);
            this.panelPreguntas.Controls.Add(this.label7);
            this.panelPreguntas.Controls.Add(this.txtRespuesta3);
            this.panelPreguntas.Enabled = false;
            this.panelPreguntas.Location = new System.Drawing.Point(12, 45);
            this.panelPreguntas.Name = "panelPreguntas";
            this.panelPreguntas.Size = new System.Drawing.Size(536, 205);
            this.panelPreguntas.TabIndex = 2;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 8);
            this.label2.Name = "label2";
            this.label2.Text = "Pregunta 1:";
            this.cmbPregunta1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPregunta1.FormattingEnabled = true;
            this.cmbPregunta1.Location = new System.Drawing.Point(96, 5);
            this.cmbPregunta1.Name = "cmbPregunta1";
            this.cmbPregunta1.Size = new System.Drawing.Size(430, 21);
            this.cmbPregunta1.TabIndex = 3;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 41);
            this.label3.Name = "label3";
            this.label3.Text = "Respuesta 1:";
            this.txtRespuesta1.Location = new System.Drawing.Point(96, 38);
            this.txtRespuesta1.Name = "txtRespuesta1";
            this.txtRespuesta1.Size = new System.Drawing.Size(430, 20);
            this.txtRespuesta1.TabIndex = 4;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0, 74);
            this.label4.Name = "label4";
            this.label4.Text = "Pregunta 2:";
            this.cmbPregunta2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPregunta2.FormattingEnabled = true;
            this.cmbPregunta2.Location = new System.Drawing.Point(96, 71);
            this.cmbPregunta2.Name = "cmbPregunta2";
            this.cmbPregunta2.Size = new System.Drawing.Size(430, 21);
            this.cmbPregunta2.TabIndex = 5;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 107);
            this.label5.Name = "label5";
            this.label5.Text = "Respuesta 2:";
            this.txtRespuesta2.Location = new System.Drawing.Point(96, 104);
            this.txtRespuesta2.Name = "txtRespuesta2";
            this.txtRespuesta2.Size = new System.Drawing.Size(430, 20);
            this.txtRespuesta2.TabIndex = 6;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0, 140);
            this.label6.Name = "label6";
            this.label6.Text = "Pregunta 3:";
            this.cmbPregunta3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPregunta3.FormattingEnabled = true;
            this.cmbPregunta3.Location = new System.Drawing.Point(96, 137);
            this.cmbPregunta3.Name = "cmbPregunta3";
            this.cmbPregunta3.Size = new System.Drawing.Size(430, 21);
            this.cmbPregunta3.TabIndex = 7;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0, 173);
            this.label7.Name = "label7";
            this.label7.Text = "Respuesta 3:";
            this.txtRespuesta3.Location = new System.Drawing.Point(96, 170);
            this.txtRespuesta3.Name = "txtRespuesta3";
            this.txtRespuesta3.Size = new System.Drawing.Size(430, 20);
            this.txtRespuesta3.TabIndex = 8;
            this.btnComprobar.Location = new System.Drawing.Point(108, 262);
            this.btnComprobar.Name = "btnComprobar";
            this.btnComprobar.Size = new System.Drawing.Size(100, 23);
            this.btnComprobar.TabIndex = 9;
            this.btnComprobar.Text = "Comprobar";
            this.btnComprobar.UseVisualStyleBackColor = true;
            this.btnAgregar.Enabled = false;
            this.btnAgregar.Location = new System.Drawing.Point(223, 262);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(100, 23);
            this.btnAgregar.TabIndex = 10;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 300);
            this.Controls.Add(this.btnAgregar);
            this.Controls.Add(this.btnComprobar);
            this.Controls.Add(this.panelPreguntas);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.label1);
            this.Name = "PreguntasVista";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Preguntas de seguridad";
            this.panelPreguntas.ResumeLayout(false);
            this.panelPreguntas.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtUsuario;
        public System.Windows.Forms.Button btnBuscar;
        public System.Windows.Forms.Panel panelPreguntas;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox cmbPregunta1;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox txtRespuesta1;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox cmbPregunta2;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox txtRespuesta2;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox cmbPregunta3;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox txtRespuesta3;
        public System.Windows.Forms.Button btnComprobar;
        public System.Windows.Forms.Button btnAgregar;
    }
}
