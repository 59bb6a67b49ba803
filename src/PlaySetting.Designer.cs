using System;
using System.Windows.Forms;

namespace TP_L_Movie {
partial class PlaySetting {
  /// <summary>
  /// 必要なデザイナ変数です。
  /// </summary>
  private System.ComponentModel.IContainer components = null;
 
  /// <summary>
  /// 使用中のリソースをすべてクリーンアップします。
  /// </summary>
  /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
  protected override void Dispose(bool disposing) {
    if (disposing && (components != null)) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #region Windows フォーム デザイナで生成されたコード

  /// <summary>
  /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
  /// コード エディタで変更しないでください。
  /// </summary>
  private void InitializeComponent() {
    this.ctlThumbnail = new System.Windows.Forms.PictureBox();
    this.label1 = new System.Windows.Forms.Label();
    this.ctlSpinNo = new System.Windows.Forms.NumericUpDown();
    this.label2 = new System.Windows.Forms.Label();
    this.ctlMovieDir = new System.Windows.Forms.TextBox();
    this.ctlDirSelect = new System.Windows.Forms.Button();
    this.label3 = new System.Windows.Forms.Label();
    this.ctlMaxValue = new System.Windows.Forms.Label();
    this.ctlAccept = new System.Windows.Forms.Button();
    this.ctlCancel = new System.Windows.Forms.Button();
    this.ctlAveValue = new System.Windows.Forms.Label();
    this.label5 = new System.Windows.Forms.Label();
    this.ctlMinValue = new System.Windows.Forms.Label();
    this.label7 = new System.Windows.Forms.Label();
    this.ctlMaxCB = new System.Windows.Forms.CheckBox();
    this.ctlAveCB = new System.Windows.Forms.CheckBox();
    this.ctlMinCB = new System.Windows.Forms.CheckBox();
    this.ctlAutoScaleCB = new System.Windows.Forms.CheckBox();
    this.ctlSynchroCB = new System.Windows.Forms.CheckBox();
    ((System.ComponentModel.ISupportInitialize)(this.ctlThumbnail)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.ctlSpinNo)).BeginInit();
    this.SuspendLayout();
    // 
    // ctlThumbnail
    // 
    this.ctlThumbnail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
    this.ctlThumbnail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    this.ctlThumbnail.Location = new System.Drawing.Point(22, 17);
    this.ctlThumbnail.Name = "ctlThumbnail";
    this.ctlThumbnail.Size = new System.Drawing.Size(146, 143);
    this.ctlThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
    this.ctlThumbnail.TabIndex = 0;
    this.ctlThumbnail.TabStop = false;
    this.ctlThumbnail.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlThumbnail_Paint);
    this.ctlThumbnail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlThumbnail_MouseDown);
    this.ctlThumbnail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctlThumbnail_MouseMove);
    this.ctlThumbnail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlThumbnail_MouseUp);
    // 
    // label1
    // 
    this.label1.AutoSize = true;
    this.label1.Location = new System.Drawing.Point(176, 20);
    this.label1.Name = "label1";
    this.label1.Size = new System.Drawing.Size(48, 12);
    this.label1.TabIndex = 1;
    this.label1.Text = "センサNo";
    // 
    // ctlSpinNo
    // 
    this.ctlSpinNo.Location = new System.Drawing.Point(178, 35);
    this.ctlSpinNo.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
    this.ctlSpinNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
    this.ctlSpinNo.Name = "ctlSpinNo";
    this.ctlSpinNo.Size = new System.Drawing.Size(62, 19);
    this.ctlSpinNo.TabIndex = 2;
    this.ctlSpinNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
    this.ctlSpinNo.ValueChanged += new System.EventHandler(this.ctlSpinNo_ValueChanged);
    // 
    // label2
    // 
    this.label2.AutoSize = true;
    this.label2.Location = new System.Drawing.Point(176, 68);
    this.label2.Name = "label2";
    this.label2.Size = new System.Drawing.Size(76, 12);
    this.label2.TabIndex = 3;
    this.label2.Text = "動画化フォルダ";
    // 
    // ctlMovieDir
    // 
    this.ctlMovieDir.Enabled = false;
    this.ctlMovieDir.Location = new System.Drawing.Point(178, 83);
    this.ctlMovieDir.Name = "ctlMovieDir";
    this.ctlMovieDir.Size = new System.Drawing.Size(147, 19);
    this.ctlMovieDir.TabIndex = 4;
    this.ctlMovieDir.WordWrap = false;
    // 
    // ctlDirSelect
    // 
    this.ctlDirSelect.Location = new System.Drawing.Point(326, 83);
    this.ctlDirSelect.Name = "ctlDirSelect";
    this.ctlDirSelect.Size = new System.Drawing.Size(44, 19);
    this.ctlDirSelect.TabIndex = 5;
    this.ctlDirSelect.Text = "参照...";
    this.ctlDirSelect.UseVisualStyleBackColor = true;
    this.ctlDirSelect.Click += new System.EventHandler(this.ctlDirSelect_Click);
    // 
    // label3
    // 
    this.label3.AutoSize = true;
    this.label3.Location = new System.Drawing.Point(54, 166);
    this.label3.Name = "label3";
    this.label3.Size = new System.Drawing.Size(47, 12);
    this.label3.TabIndex = 6;
    this.label3.Text = "最高値 :";
    // 
    // ctlMaxValue
    // 
    this.ctlMaxValue.AutoSize = true;
    this.ctlMaxValue.Location = new System.Drawing.Point(105, 166);
    this.ctlMaxValue.Name = "ctlMaxValue";
    this.ctlMaxValue.Size = new System.Drawing.Size(0, 12);
    this.ctlMaxValue.TabIndex = 7;
    // 
    // ctlAccept
    // 
    this.ctlAccept.Location = new System.Drawing.Point(191, 224);
    this.ctlAccept.Name = "ctlAccept";
    this.ctlAccept.Size = new System.Drawing.Size(84, 39);
    this.ctlAccept.TabIndex = 12;
    this.ctlAccept.Text = "OK";
    this.ctlAccept.UseVisualStyleBackColor = true;
    this.ctlAccept.Click += new System.EventHandler(this.ctlAccept_Click);
    // 
    // ctlCancel
    // 
    this.ctlCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.ctlCancel.Location = new System.Drawing.Point(284, 224);
    this.ctlCancel.Name = "ctlCancel";
    this.ctlCancel.Size = new System.Drawing.Size(84, 39);
    this.ctlCancel.TabIndex = 13;
    this.ctlCancel.Text = "Cancel";
    this.ctlCancel.UseVisualStyleBackColor = true;
    // 
    // ctlAveValue
    // 
    this.ctlAveValue.AutoSize = true;
    this.ctlAveValue.Location = new System.Drawing.Point(105, 182);
    this.ctlAveValue.Name = "ctlAveValue";
    this.ctlAveValue.Size = new System.Drawing.Size(0, 12);
    this.ctlAveValue.TabIndex = 15;
    // 
    // label5
    // 
    this.label5.AutoSize = true;
    this.label5.Location = new System.Drawing.Point(54, 182);
    this.label5.Name = "label5";
    this.label5.Size = new System.Drawing.Size(47, 12);
    this.label5.TabIndex = 14;
    this.label5.Text = "平均値 :";
    // 
    // ctlMinValue
    // 
    this.ctlMinValue.AutoSize = true;
    this.ctlMinValue.Location = new System.Drawing.Point(105, 198);
    this.ctlMinValue.Name = "ctlMinValue";
    this.ctlMinValue.Size = new System.Drawing.Size(0, 12);
    this.ctlMinValue.TabIndex = 17;
    // 
    // label7
    // 
    this.label7.AutoSize = true;
    this.label7.Location = new System.Drawing.Point(54, 198);
    this.label7.Name = "label7";
    this.label7.Size = new System.Drawing.Size(47, 12);
    this.label7.TabIndex = 16;
    this.label7.Text = "最低値 :";
    // 
    // ctlMaxCB
    // 
    this.ctlMaxCB.AutoSize = true;
    this.ctlMaxCB.Location = new System.Drawing.Point(178, 111);
    this.ctlMaxCB.Name = "ctlMaxCB";
    this.ctlMaxCB.Size = new System.Drawing.Size(89, 16);
    this.ctlMaxCB.TabIndex = 18;
    this.ctlMaxCB.Text = "最高値(Max)";
    this.ctlMaxCB.UseVisualStyleBackColor = true;
    this.ctlMaxCB.CheckedChanged += new System.EventHandler(this.ctlMaxCB_CheckedChanged);
    // 
    // ctlAveCB
    // 
    this.ctlAveCB.AutoSize = true;
    this.ctlAveCB.Location = new System.Drawing.Point(178, 133);
    this.ctlAveCB.Name = "ctlAveCB";
    this.ctlAveCB.Size = new System.Drawing.Size(110, 16);
    this.ctlAveCB.TabIndex = 19;
    this.ctlAveCB.Text = "平均値(Average)";
    this.ctlAveCB.UseVisualStyleBackColor = true;
    this.ctlAveCB.CheckedChanged += new System.EventHandler(this.ctlAveCB_CheckedChanged);
    // 
    // ctlMinCB
    // 
    this.ctlMinCB.AutoSize = true;
    this.ctlMinCB.Location = new System.Drawing.Point(178, 155);
    this.ctlMinCB.Name = "ctlMinCB";
    this.ctlMinCB.Size = new System.Drawing.Size(86, 16);
    this.ctlMinCB.TabIndex = 20;
    this.ctlMinCB.Text = "最低値(Min)";
    this.ctlMinCB.UseVisualStyleBackColor = true;
    this.ctlMinCB.CheckedChanged += new System.EventHandler(this.ctlMinCB_CheckedChanged);
    // 
    // ctlAutoScaleCB
    // 
    this.ctlAutoScaleCB.AutoSize = true;
    this.ctlAutoScaleCB.Location = new System.Drawing.Point(178, 178);
    this.ctlAutoScaleCB.Name = "ctlAutoScaleCB";
    this.ctlAutoScaleCB.Size = new System.Drawing.Size(89, 16);
    this.ctlAutoScaleCB.TabIndex = 21;
    this.ctlAutoScaleCB.Text = "オートスケール";
    this.ctlAutoScaleCB.UseVisualStyleBackColor = true;
    this.ctlAutoScaleCB.Visible = false;
    this.ctlAutoScaleCB.CheckedChanged += new System.EventHandler(this.ctlAutoScaleCB_CheckedChanged);
    // 
    // ctlSynchroCB
    // 
    this.ctlSynchroCB.AutoSize = true;
    this.ctlSynchroCB.Location = new System.Drawing.Point(178, 200);
    this.ctlSynchroCB.Name = "ctlSynchroCB";
    this.ctlSynchroCB.Size = new System.Drawing.Size(60, 16);
    this.ctlSynchroCB.TabIndex = 22;
    this.ctlSynchroCB.Text = "シンクロ";
    this.ctlSynchroCB.UseVisualStyleBackColor = true;
    this.ctlSynchroCB.Visible = false;
    this.ctlSynchroCB.CheckedChanged += new System.EventHandler(this.ctlSynchroCB_CheckedChanged);
    // 
    // PlaySetting
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.CancelButton = this.ctlCancel;
    this.ClientSize = new System.Drawing.Size(380, 273);
    this.Controls.Add(this.ctlSynchroCB);
    this.Controls.Add(this.ctlAutoScaleCB);
    this.Controls.Add(this.ctlMinCB);
    this.Controls.Add(this.ctlAveCB);
    this.Controls.Add(this.ctlMaxCB);
    this.Controls.Add(this.ctlMinValue);
    this.Controls.Add(this.label7);
    this.Controls.Add(this.ctlAveValue);
    this.Controls.Add(this.label5);
    this.Controls.Add(this.ctlCancel);
    this.Controls.Add(this.ctlAccept);
    this.Controls.Add(this.ctlMaxValue);
    this.Controls.Add(this.label3);
    this.Controls.Add(this.ctlDirSelect);
    this.Controls.Add(this.ctlMovieDir);
    this.Controls.Add(this.label2);
    this.Controls.Add(this.ctlSpinNo);
    this.Controls.Add(this.label1);
    this.Controls.Add(this.ctlThumbnail);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "PlaySetting";
    this.ShowInTaskbar = false;
    this.Text = "設定";
    this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PlaySetting_FormClosed);
    ((System.ComponentModel.ISupportInitialize)(this.ctlThumbnail)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.ctlSpinNo)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  #endregion
 
  private PictureBox ctlThumbnail;
  private Label label1;
  private NumericUpDown ctlSpinNo;
  private Label label2;
  private TextBox ctlMovieDir;
  private Button ctlDirSelect;
  private Label label3;
  private Label ctlMaxValue;
  private Button ctlAccept;
  private Button ctlCancel;
  private Label ctlAveValue;
  private Label label5;
  private Label ctlMinValue;
  private Label label7;
  private CheckBox ctlMaxCB;
  private CheckBox ctlAveCB;
  private CheckBox ctlMinCB;
  private CheckBox ctlAutoScaleCB;
  private CheckBox ctlSynchroCB;
}
}// End of file PlaySetting.Designer.cs
