namespace DalveRo.View.RestaurarContra
{
    partial class RestaurarContraVista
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
            this.btnReinicioDirecto = new System.Windows.Forms.Button();
            this.btnRestaurarEmail = new System.Windows.Forms.Button();
            this.btnRestaurarPreguntas = new System.Windows.Forms.Button();
            this.PanelRestaurar = new System.Windows.Forms.Panel();
            this.PanelRestaurar.SuspendLayout();
            this.SuspendLayout();
            this.btnReinicioDirecto.Location = new System.Drawing.Point(12, 12);
            this.btnReinicioDirecto.Name = "btnReinicioDirecto";
            this.btnReinicioDirecto.Size = new System.Drawing.Size(165, 23);
            this.btnReinicioDirecto.TabIndex = 0;
            this.btnReinicioDirecto.Text = "Reinicio directo";
            this.btnReinicioDirecto.UseVisualStyleBackColor = true;
            this.btnRestaurarEmail.Location = new System.Drawing.Point(12, 47);
            this.btnRestaurarEmail.Name = "btnRestaurarEmail";
            this.btnRestaurarEmail.Size = new System.Drawing.Size(165, 23);
            this.btnRestaurarEmail.TabIndex = 1;
            this.btnRestaurarEmail.Text = "Por correo";
            this.btnRestaurarEmail.UseVisualStyleBackColor = true;
            this.btnRestaurarPreguntas.Location = new System.Drawing.Point(12, 82);
            this.btnRestaurarPreguntas.Name = "btnRestaurarPreguntas";
            this.btnRestaurarPreguntas.Size = new System.Drawing.Size(165, 23);
            this.btnRestaurarPreguntas.TabIndex = 2;
            this.btnRestaurarPreguntas.Text = "Por preguntas";
            this.btnRestaurarPreguntas.UseVisualStyleBackColor = true;
            this.PanelRestaurar.Location = new System.Drawing.Point(190, 12);
            this.PanelRestaurar.Name = "PanelRestaurar";
            this.PanelRestaurar.Size = new System.Drawing.Size(580, 420);
            this.PanelRestaurar.TabIndex = 3;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 445);
            this.Controls.Add(this.PanelRestaurar);
            this.Controls.Add(this.btnRestaurarPreguntas);
            this.Controls.Add(this.btnRestaurarEmail);
            this.Controls.Add(this.btnReinicioDirecto);
            this.Name = "RestaurarContraVista";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Restaurar contraseña";
            this.PanelRestaurar.ResumeLayout(false);
            this.PanelRestaurar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Button btnReinicioDirecto;
        public System.Windows.Forms.Button btnRestaurarEmail;
        public System.Windows.Forms.Button btnRestaurarPreguntas;
        public System.Windows.Forms.Panel PanelRestaurar;
    }
}
