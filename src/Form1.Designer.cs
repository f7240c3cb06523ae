namespace PsychoPyCSVParser
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.openButton = new System.Windows.Forms.Button();
            this.conditionComboBox = new System.Windows.Forms.ComboBox();
            this.corrComboBox = new System.Windows.Forms.ComboBox();
            this.rtCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.averagesOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.analyzeButton = new System.Windows.Forms.Button();
            this.saveSettingsButton = new System.Windows.Forms.Button();
            this.statusLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(12, 12);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(100, 23);
            this.openButton.TabIndex = 0;
            this.openButton.Text = "Open...";
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // conditionComboBox
            // 
            this.conditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.conditionComboBox.Location = new System.Drawing.Point(12, 41);
            this.conditionComboBox.Name = "conditionComboBox";
            this.conditionComboBox.Size = new System.Drawing.Size(200, 20);
            this.conditionComboBox.TabIndex = 1;
            // 
            // corrComboBox
            // 
            this.corrComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.corrComboBox.Location = new System.Drawing.Point(218, 41);
            this.corrComboBox.Name = "corrComboBox";
            this.corrComboBox.Size = new System.Drawing.Size(200, 20);
            this.corrComboBox.TabIndex = 2;
            // 
            // rtCheckedListBox
            // 
            this.rtCheckedListBox.CheckOnClick = true;
            this.rtCheckedListBox.Location = new System.Drawing.Point(12, 67);
            this.rtCheckedListBox.Name = "rtCheckedListBox";
            this.rtCheckedListBox.Size = new System.Drawing.Size(406, 130);
            this.rtCheckedListBox.TabIndex = 3;
            // 
            // averagesOnlyCheckBox
            // 
            this.averagesOnlyCheckBox.AutoSize = true;
            this.averagesOnlyCheckBox.Location = new System.Drawing.Point(12, 203);
            this.averagesOnlyCheckBox.Name = "averagesOnlyCheckBox";
            this.averagesOnlyCheckBox.TabIndex = 4;
            this.averagesOnlyCheckBox.Text = "Averages only";
            this.averagesOnlyCheckBox.UseVisualStyleBackColor = true;
            // 
            // analyzeButton
            // 
            this.analyzeButton.Location = new System.Drawing.Point(12, 226);
            this.analyzeButton.Name = "analyzeButton";
            this.analyzeButton.Size = new System.Drawing.Size(200, 23);
            this.analyzeButton.TabIndex = 5;
            this.analyzeButton.Text = "Analyze and save";
            this.analyzeButton.UseVisualStyleBackColor = true;
            this.analyzeButton.Click += new System.EventHandler(this.analyzeButton_Click);
            // 
            // saveSettingsButton
            // 
            this.saveSettingsButton.Location = new System.Drawing.Point(218, 226);
            this.saveSettingsButton.Name = "saveSettingsButton";
            this.saveSettingsButton.Size = new System.Drawing.Size(200, 23);
            this.saveSettingsButton.TabIndex = 6;
            this.saveSettingsButton.Text = "Save settings";
            this.saveSettingsButton.UseVisualStyleBackColor = true;
            this.saveSettingsButton.Click += new System.EventHandler(this.saveSettingsButton_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(12, 255);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(406, 40);
            this.statusLabel.TabIndex = 7;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 305);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.conditionComboBox);
            this.Controls.Add(this.corrComboBox);
            this.Controls.Add(this.rtCheckedListBox);
            this.Controls.Add(this.averagesOnlyCheckBox);
            this.Controls.Add(this.analyzeButton);
            this.Controls.Add(this.saveSettingsButton);
            this.Controls.Add(this.statusLabel);
            this.Name = "Form1";
            this.Text = "PsychoPyCSVParser";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button openButton;
        private System.Windows.Forms.ComboBox conditionComboBox;
        private System.Windows.Forms.ComboBox corrComboBox;
        private System.Windows.Forms.CheckedListBox rtCheckedListBox;
        private System.Windows.Forms.CheckBox averagesOnlyCheckBox;
        private System.Windows.Forms.Button analyzeButton;
        private System.Windows.Forms.Button saveSettingsButton;
        private System.Windows.Forms.Label statusLabel;
    }
}
