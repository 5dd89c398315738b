namespace DalveRo.Balance
{
    partial class BalanceVista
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
            this.cmbEfectivoBalance = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbBancosBalance = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbInventarioBalance = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbActivoFijoBalance = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbCuentasPagarBalance = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbTotalActivo = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbCapital = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbTotalPasivoPatrimonio = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Text = "Efectivo:";
            this.cmbEfectivoBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEfectivoBalance.FormattingEnabled = true;
            this.cmbEfectivoBalance.Location = new System.Drawing.Point(206, 15);
            this.cmbEfectivoBalance.Name = "cmbEfectivoBalance";
            this.cmbEfectivoBalance.Size = new System.Drawing.Size(170, 21);
            this.cmbEfectivoBalance.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Text = "Bancos:";
            this.cmbBancosBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBancosBalance.FormattingEnabled = true;
            this.cmbBancosBalance.Location = new System.Drawing.Point(206, 45);
            this.cmbBancosBalance.Name = "cmbBancosBalance";
            this.cmbBancosBalance.Size = new System.Drawing.Size(170, 21);
            this.cmbBancosBalance.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 78);
            this.label3.Name = "label3";
            this.label3.Text = "Inventario:";
            this.cmbInventarioBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInventarioBalance.FormattingEnabled = true;
            this.cmbInventarioBalance.Location = new System.Drawing.Point(206, 75);
            this.cmbInventarioBalance.Name = "cmbInventarioBalance";
            this.cmbInventarioBalance.Size = new System.Drawing.Size(170, 21);
            this.cmbInventarioBalance.TabIndex = 2;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 108);
            this.label4.Name = "label4";
            this.label4.Text = "Activo fijo:";
            this.cmbActivoFijoBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActivoFijoBalance.FormattingEnabled = true;
            this.cmbActivoFijoBalance.Location = new System.Drawing.Point(206, 105);
            this.cmbActivoFijoBalance.Name = "cmbActivoFijoBalance";
            this.cmbActivoFijoBalance.Size = new System.Drawing.Size(170, 21);
            this.cmbActivoFijoBalance.TabIndex = 3;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 138);
            this.label5.Name = "label5";
            this.label5.Text = "Cuentas por pagar:";
            this.cmbCuentasPagarBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCuentasPagarBalance.FormattingEnabled = true;
            this.cmbCuentasPagarBalance.Location = new System.Drawing.Point(206, 135);
            this.cmbCuentasPagarBalance.Name = "cmbCuentasPagarBalance";
            this.cmbCuentasPagarBalance.Size = new System.Drawing.Size(170, 21);
            this.cmbCuentasPagarBalance.TabIndex = 4;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 168);
            this.label6.Name = "label6";
            this.label6.Text = "Total activo:";
            this.cmbTotalActivo.FormattingEnabled = true;
            this.cmbTotalActivo.Location = new System.Drawing.Point(206, 165);
            this.cmbTotalActivo.Name = "cmbTotalActivo";
            this.cmbTotalActivo.Size = new System.Drawing.Size(170, 21);
            this.cmbTotalActivo.TabIndex = 5;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 198);
            this.label7.Name = "label7";
            this.label7.Text = "Capital:";
            this.cmbCapital.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCapital.FormattingEnabled = true;
            this.cmbCapital.Location = new System.Drawing.Point(206, 195);
            this.cmbCapital.Name = "cmbCapital";
            this.cmbCapital.Size = new System.Drawing.Size(170, 21);
            this.cmbCapital.TabIndex = 6;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 228);
            this.label8.Name = "label8";
            this.label8.Text = "Total pasivo y patrimonio:";
            this.cmbTotalPasivoPatrimonio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTotalPasivoPatrimonio.FormattingEnabled = true;
            this.cmbTotalPasivoPatrimonio.Location = new System.Drawing.Point(206, 225);
            this.cmbTotalPasivoPatrimonio.Name = "cmbTotalPasivoPatrimonio";
            this.cmbTotalPasivoPatrimonio.Size = new System.Drawing.Size(170, 21);
            this.cmbTotalPasivoPatrimonio.TabIndex = 7;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 270);
            this.Controls.Add(this.cmbTotalPasivoPatrimonio);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmbCapital);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbTotalActivo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbCuentasPagarBalance);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbActivoFijoBalance);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbInventarioBalance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbBancosBalance);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbEfectivoBalance);
            this.Controls.Add(this.label1);
            this.Name = "BalanceVista";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Balance general";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox cmbEfectivoBalance;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox cmbBancosBalance;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cmbInventarioBalance;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox cmbActivoFijoBalance;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox cmbCuentasPagarBalance;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox cmbTotalActivo;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.ComboBox cmbCapital;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.ComboBox cmbTotalPasivoPatrimonio;
    }
}
