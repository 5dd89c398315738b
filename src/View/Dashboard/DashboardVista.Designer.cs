namespace DalveRo.View.Dashboard
{
    partial class DashboardVista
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
            this.btnUsuarios = new System.Windows.Forms.Button();
            this.btnEfectivo = new System.Windows.Forms.Button();
            this.btnBancos = new System.Windows.Forms.Button();
            this.btnBalance = new System.Windows.Forms.Button();
            this.btnProductos = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.btnUsuarios.Location = new System.Drawing.Point(30, 15);
            this.btnUsuarios.Name = "btnUsuarios";
            this.btnUsuarios.Size = new System.Drawing.Size(200, 30);
            this.btnUsuarios.TabIndex = 0;
            this.btnUsuarios.Text = "Usuarios";
            this.btnUsuarios.UseVisualStyleBackColor = true;
            this.btnEfectivo.Location = new System.Drawing.Point(30, 55);
            this.btnEfectivo.Name = "btnEfectivo";
            this.btnEfectivo.Size = new System.Drawing.Size(200, 30);
            this.btnEfectivo.TabIndex = 1;
            this.btnEfectivo.Text = "Efectivo";
            this.btnEfectivo.UseVisualStyleBackColor = true;
            this.btnBancos.Location = new System.Drawing.Point(30, 95);
            this.btnBancos.Name = "btnBancos";
            this.btnBancos.Size = new System.Drawing.Size(200, 30);
            this.btnBancos.TabIndex = 2;
            this.btnBancos.Text = "Bancos";
            this.btnBancos.UseVisualStyleBackColor = true;
            this.btnBalance.Location = new System.Drawing.Point(30, 135);
            this.btnBalance.Name = "btnBalance";
            this.btnBalance.Size = new System.Drawing.Size(200, 30);
            this.btnBalance.TabIndex = 3;
            this.btnBalance.Text = "Balance general";
            this.btnBalance.UseVisualStyleBackColor = true;
            this.btnProductos.Location = new System.Drawing.Point(30, 175);
            this.btnProductos.Name = "btnProductos";
            this.btnProductos.Size = new System.Drawing.Size(200, 30);
            this.btnProductos.TabIndex = 4;
            this.btnProductos.Text = "Productos";
            this.btnProductos.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 225);
            this.Controls.Add(this.btnProductos);
            this.Controls.Add(this.btnBalance);
            this.Controls.Add(this.btnBancos);
            this.Controls.Add(this.btnEfectivo);
            this.Controls.Add(this.btnUsuarios);
            this.Name = "DashboardVista";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Panel principal";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Button btnUsuarios;
        public System.Windows.Forms.Button btnEfectivo;
        public System.Windows.Forms.Button btnBancos;
        public System.Windows.Forms.Button btnBalance;
        public System.Windows.Forms.Button btnProductos;
    }
}
