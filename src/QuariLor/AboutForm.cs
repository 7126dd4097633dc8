/*
 * A small fixed dialog, built in code, that shows a title, a subtitle, info text and the
 * application version, and closes when its button is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Krypton.Toolkit;

namespace QuariLor
{
	public sealed class AboutForm : Form
	{
		public AboutForm()
		{
			this.InitializeComponent();
		}

		private void AboutForm_Load(object sender, EventArgs e)
		{
			// This runs on Load, after InitializeComponent. It replaces the placeholder text the
			// label got there with a resource prefix followed by Application.ProductVersion.
			this.versionLabel.Text = Resources2.GetString(-855418522) + Application.ProductVersion;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.okButton = new KryptonButton();
			this.versionLabel = new KryptonLabel();
			this.infoLabel = new KryptonLabel();
			this.titleLabel = new KryptonLabel();
			this.subtitleLabel = new KryptonLabel();
			base.SuspendLayout();
			this.okButton.CornerRoundingRadius = -1f;
			this.okButton.Location = new Point(224, 232);
			this.okButton.Name = Resources2.GetString(-855418505);
			this.okButton.Size = new Size(90, 25);
			this.okButton.TabIndex = 0;
			this.okButton.Values.Text = Resources2.GetString(-855418557);
			this.okButton.Click += this.okButton_Click;
			this.versionLabel.AutoSize = false;
			this.versionLabel.Location = new Point(2, 153);
			this.versionLabel.Name = Resources2.GetString(-855418534);
			this.versionLabel.Size = new Size(122, 65);
			this.versionLabel.TabIndex = 1;
			this.versionLabel.Values.Text = Resources2.GetString(-855418712);
			this.infoLabel.AutoSize = false;
			this.infoLabel.Location = new Point(139, 153);
			this.infoLabel.Name = Resources2.GetString(-855418720);
			this.infoLabel.Size = new Size(184, 73);
			this.infoLabel.StateCommon.ShortText.MultiLineH = PaletteRelativeAlign.Far;
			this.infoLabel.TabIndex = 2;
			this.infoLabel.Values.Text = Resources2.GetString(-855418700);
			this.titleLabel.Location = new Point(12, 61);
			this.titleLabel.Name = Resources2.GetString(-855418683);
			this.titleLabel.Size = new Size(298, 56);
			this.titleLabel.StateCommon.ShortText.Font = new Font(Resources2.GetString(-855418839), 27.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.titleLabel.TabIndex = 3;
			this.titleLabel.Values.Text = Resources2.GetString(-855418826);
			this.subtitleLabel.Location = new Point(21, 102);
			this.subtitleLabel.Name = Resources2.GetString(-855418876);
			this.subtitleLabel.Size = new Size(202, 23);
			this.subtitleLabel.TabIndex = 4;
			this.subtitleLabel.Values.Text = Resources2.GetString(-855418776);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(326, 262);
			base.Controls.Add(this.subtitleLabel);
			base.Controls.Add(this.titleLabel);
			base.Controls.Add(this.infoLabel);
			base.Controls.Add(this.versionLabel);
			base.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = Resources2.GetString(-855418803);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = Resources2.GetString(-855418786);
			base.Load += this.AboutForm_Load;
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private IContainer components;

		private KryptonButton okButton;

		private KryptonLabel versionLabel;

		private KryptonLabel infoLabel;

		private KryptonLabel titleLabel;

		private KryptonLabel subtitleLabel;
	}
}
