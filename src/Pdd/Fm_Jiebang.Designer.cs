namespace Pdd
{
    partial class Fm_Jiebang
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fm_Jiebang));
            this.lv_jiebangShow = new System.Windows.Forms.ListView();
            this.ch_ImgArray = new System.Windows.Forms.ColumnHeader();
            this.ch_ImgUrl = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lv_jiebangShow
            // 
            this.lv_jiebangShow.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_ImgArray,
            this.ch_ImgUrl});
            this.lv_jiebangShow.FullRowSelect = true;
            this.lv_jiebangShow.GridLines = true;
            this.lv_jiebangShow.HideSelection = false;
            this.lv_jiebangShow.Location = new System.Drawing.Point(24, 21);
            this.lv_jiebangShow.Margin = new System.Windows.Forms.Padding(2);
            this.lv_jiebangShow.Name = "lv_jiebangShow";
            this.lv_jiebangShow.Size = new System.Drawing.Size(469, 275);
            this.lv_jiebangShow.TabIndex = 21;
            this.lv_jiebangShow.UseCompatibleStateImageBehavior = false;
            this.lv_jiebangShow.View = System.Windows.Forms.View.Details;
            // 
            // ch_ImgArray
            // 
            this.ch_ImgArray.Text = "序号";
            this.ch_ImgArray.Width = 63;
            // 
            // ch_ImgUrl
            // 
            this.ch_ImgUrl.Text = "解绑时间";
            this.ch_ImgUrl.Width = 397;
            // 
            // Fm_Jiebang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 334);
            this.Controls.Add(this.lv_jiebangShow);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Fm_Jiebang";
            this.Text = "解绑记录";
            this.Load += new System.EventHandler(this.Fm_Jiebang_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lv_jiebangShow;
        private System.Windows.Forms.ColumnHeader ch_ImgArray;
        private System.Windows.Forms.ColumnHeader ch_ImgUrl;
    }
}
