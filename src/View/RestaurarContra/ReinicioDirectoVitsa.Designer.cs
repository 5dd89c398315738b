namespace DalveRo.View.RestaurarContra
{
    partial class ReinicioDirectoVitsa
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
            this.components = new System.ComponentModel.Container();
            this.lblCredenciales = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtContra = new System.Windows.Forms.TextBox();
            this.btnComprobar = new System.Windows.Forms.Button();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.dgvUsuarios = new System.Windows.Forms.DataGridView();
            this.menuUsuarios = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmReinicioDirecto = new System.Windows.Forms.ToolStripMenuItem();
            this.lblNewContra = new System.Windows.Forms.Label();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsuarios)).BeginInit();
            this.menuUsuarios.SuspendLayout();
            this.SuspendLayout();
            this.lblCredenciales.Controls.Add(this.label1);
            this.lblCredenciales.Controls.Add(this.label2);
            this.lblCredenciales.Location = new System.Drawing.Point(12, 12);
            this.lblCredenciales.Name = "lblCredenciales";
            this.lblCredenciales.Size = new System.Drawing.Size(280, 75);
            this.lblCredenciales.Text = "Credenciales de un administrador:";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 26);
            this.label1.Name = "label1";
            this.label1.Text = "Usuario:";
            this.txtUsuario.Location = new System.Drawing.Point(101, 35);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(180, 20);
            this.txtUsuario.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 56);
            this.label2.Name = "label2";
            this.label2.Text = "Contraseña:";
            this.txtContra.Location = new System.Drawing.Point(101, 65);
            this.txtContra.Name = "txtContra";
            this.txtContra.Size = new System.Drawing.Size(180, 20);
            this.txtContra.TabIndex = 1;
            this.txtContra.UseSystemPasswordChar = true;
            this.btnComprobar.Location = new System.Drawing.Point(296, 63);
            this.btnComprobar.Name = "btnComprobar";
            this.btnComprobar.Size = new System.Drawing.Size(100, 23);
            this.btnComprobar.TabIndex = 2;
            this.btnComprobar.Text = "Comprobar";
            this.btnComprobar.UseVisualStyleBackColor = true;
            this.panelSearch.Controls.Add(this.label3);
            this.panelSearch.Controls.Add(this.txtSearch);
            this.panelSearch.Controls.Add(this.dgvUsuarios);
            this.panelSearch.Enabled = false;
            this.panelSearch.Location = new System.Drawing.Point(12, 100);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(536, 260);
            this.panelSearch.TabIndex = 3;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 5);
            this.label3.Name = "label3";
            this.label3.Text = "Buscar:";
            this.txtSearch.Location = new System.Drawing.Point(60, 2);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(200, 20);
            this.txtSearch.TabIndex = 4;
            this.dgvUsuarios.AllowUserToAddRows = false;
            this.dgvUsuarios.AllowUserToDeleteRows = false;
            this.dgvUsuarios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUsuarios.ContextMenuStrip = this.menuUsuarios;
            this.dgvUsuarios.Location = new System.Drawing.Point(0, 30);
            this.dgvUsuarios.MultiSelect = false;
            this.dgvUsuarios.Name = "dgvUsuarios";
            this.dgvUsuarios.ReadOnly = true;
            this.dgvUsuarios.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUsuarios.Size = new System.Drawing.Size(536, 228);
            this.dgvUsuarios.TabIndex = 5;
            this.menuUsuarios.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmReinicioDirecto});
            this.menuUsuarios.Name = "menuUsuarios";
            this.menuUsuarios.Size = new System.Drawing.Size(181, 26);
            this.tsmReinicioDirecto.Name = "tsmReinicioDirecto";
            this.tsmReinicioDirecto.Size = new System.Drawing.Size(180, 22);
            this.tsmReinicioDirecto.Text = "Reiniciar contraseña";
            this.lblNewContra.AutoSize = true;
            this.lblNewContra.Location = new System.Drawing.Point(12, 372);
            this.lblNewContra.Name = "lblNewContra";
            this.lblNewContra.Text = "Nueva contraseña:";
            this.lblNewContra.Visible = false;
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new System.Drawing.Point(150, 372);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Text = "";
            this.lblNewPassword.Visible = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 400);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.lblNewContra);
            this.Controls.Add(this.panelSearch);
            this.Controls.Add(this.btnComprobar);
            this.Controls.Add(this.txtContra);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.lblCredenciales);
            this.Name = "ReinicioDirectoVitsa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reinicio directo";
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsuarios)).EndInit();
            this.menuUsuarios.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label lblCredenciales;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtContra;
        public System.Windows.Forms.Button btnComprobar;
        public System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox txtSearch;
        public System.Windows.Forms.DataGridView dgvUsuarios;
        private System.Windows.Forms.ContextMenuStrip menuUsuarios;
        public System.Windows.Forms.ToolStripMenuItem tsmReinicioDirecto;
        public System.Windows.Forms.Label lblNewContra;
        public System.Windows.Forms.Label lblNewPassword;
    }
}
