namespace DalveRo.View.Inventario1.Producto
{
    partial class ViewActualizarProducto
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtBucarProducto = new System.Windows.Forms.TextBox();
            this.dgvAcProductos = new System.Windows.Forms.DataGridView();
            this.menuProductos = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsEliminar = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNombreProducto = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbCategoriaAc = new System.Windows.Forms.ComboBox();
            this.btnActualizarPrroductos = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAcProductos)).BeginInit();
            this.menuProductos.SuspendLayout();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Buscar:";
            this.txtBucarProducto.Location = new System.Drawing.Point(70, 12);
            this.txtBucarProducto.Name = "txtBucarProducto";
            this.txtBucarProducto.Size = new System.Drawing.Size(250, 20);
            this.txtBucarProducto.TabIndex = 0;
            this.dgvAcProductos.AllowUserToAddRows = false;
            this.dgvAcProductos.AllowUserToDeleteRows = false;
            this.dgvAcProductos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAcProductos.ContextMenuStrip = this.menuProductos;
            this.dgvAcProductos.Location = new System.Drawing.Point(12, 45);
            this.dgvAcProductos.MultiSelect = false;
            this.dgvAcProductos.Name = "dgvAcProductos";
            this.dgvAcProductos.ReadOnly = true;
            this.dgvAcProductos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAcProductos.Size = new System.Drawing.Size(500, 310);
            this.dgvAcProductos.TabIndex = 1;
            this.menuProductos.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsEliminar});
            this.menuProductos.Name = "menuProductos";
            this.menuProductos.Size = new System.Drawing.Size(181, 26);
            this.cmsEliminar.Name = "cmsEliminar";
            this.cmsEliminar.Size = new System.Drawing.Size(180, 22);
            this.cmsEliminar.Text = "Eliminar";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(530, 48);
            this.label2.Name = "label2";
            this.label2.Text = "Nombre:";
            this.txtNombreProducto.Location = new System.Drawing.Point(612, 45);
            this.txtNombreProducto.Name = "txtNombreProducto";
            this.txtNombreProducto.Size = new System.Drawing.Size(200, 20);
            this.txtNombreProducto.TabIndex = 2;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(530, 78);
            this.label3.Name = "label3";
            this.label3.Text = "Categoría:";
            this.cmbCategoriaAc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategoriaAc.FormattingEnabled = true;
            this.cmbCategoriaAc.Location = new System.Drawing.Point(612, 75);
            this.cmbCategoriaAc.Name = "cmbCategoriaAc";
            this.cmbCategoriaAc.Size = new System.Drawing.Size(200, 21);
            this.cmbCategoriaAc.TabIndex = 3;
            this.btnActualizarPrroductos.Location = new System.Drawing.Point(612, 110);
            this.btnActualizarPrroductos.Name = "btnActualizarPrroductos";
            this.btnActualizarPrroductos.Size = new System.Drawing.Size(100, 23);
            this.btnActualizarPrroductos.TabIndex = 4;
            this.btnActualizarPrroductos.Text = "Actualizar";
            this.btnActualizarPrroductos.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 370);
            this.Controls.Add(this.btnActualizarPrroductos);
            this.Controls.Add(this.cmbCategoriaAc);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNombreProducto);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvAcProductos);
            this.Controls.Add(this.txtBucarProducto);
            this.Controls.Add(this.label1);
            this.Name = "ViewActualizarProducto";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Productos";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAcProductos)).EndInit();
            this.menuProductos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtBucarProducto;
        public System.Windows.Forms.DataGridView dgvAcProductos;
        private System.Windows.Forms.ContextMenuStrip menuProductos;
        public System.Windows.Forms.ToolStripMenuItem cmsEliminar;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtNombreProducto;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cmbCategoriaAc;
        public System.Windows.Forms.Button btnActualizarPrroductos;
    }
}
