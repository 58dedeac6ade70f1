// Stand-in for the Infragistics plain controls (Infragistics.Win.Misc): label, button, group box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>A control drawn with an Appearance.</summary>
    public class ControlBase : Control
    {
        private Appearance appearance;

        public Appearance Appearance
        {
            get
            {
                if (appearance == null)
                    Appearance = new Appearance();
                return appearance;
            }
            set
            {
                appearance = value ?? new Appearance();
                appearance.Changed += (s, e) => OnAppearanceChanged();
                OnAppearanceChanged();
            }
        }

        /// <summary>Applies the appearance to what the control shows.</summary>
        protected virtual void OnAppearanceChanged()
        {
            appearance.ApplyTo(this);
        }
    }

    /// <summary>A text label (on a WinForms Label).</summary>
    public class UltraLabel : ControlBase
    {
        private readonly Label label = new Label();

        public UltraLabel()
        {
            label.Dock = DockStyle.Fill;
            label.BackColor = Color.Transparent;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Click += (s, e) => OnClick(e);
            label.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(label);
        }

        /// <summary>
        /// This stub stores the value but never reads it, so no inner border is drawn; Infragistics
        /// draws the chosen inner border around the label's contents.
        /// </summary>
        public UIElementBorderStyle BorderStyleInner { get; set; }
        public ImageList ImageList { get; set; }

        public override string Text
        {
            get { return label.Text; }
            set { label.Text = value; base.Text = value; }
        }

        protected override void OnAppearanceChanged()
        {
            base.OnAppearanceChanged();
            label.TextAlign = Appearance.ContentAlignment(ContentAlignment.MiddleLeft);
            label.ForeColor = Appearance.ForeColor.IsEmpty ? ForeColor : Appearance.ForeColor;
            label.Image = Appearance.GetImage(ImageList);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            label.Font = Font;
        }
    }

    /// <summary>A push button (on a WinForms Button); usable as a form's accept or cancel button.</summary>
    public class UltraButton : ControlBase, IButtonControl
    {
        private readonly Button button = new Button();

        public UltraButton()
        {
            button.Dock = DockStyle.Fill;
            button.UseVisualStyleBackColor = true;
            button.Click += (s, e) => OnClick(e);
            Controls.Add(button);
        }

        /// <summary>
        /// This stub keeps the value but never uses it and always shows a plain WinForms button
        /// with visual styles, whereas Infragistics draws the button in the chosen style.
        /// </summary>
        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool AcceptsFocus { get { return button.TabStop; } set { button.TabStop = value; } }
        public DialogResult DialogResult { get; set; }

        public ImageList ImageList
        {
            get { return button.ImageList; }
            set { button.ImageList = value; OnAppearanceChanged(); }
        }

        public override string Text
        {
            get { return button.Text; }
            set { button.Text = value; base.Text = value; }
        }

        protected override void OnAppearanceChanged()
        {
            base.OnAppearanceChanged();
            Image image = Appearance.GetImage(ImageList);
            button.Image = image;
            if (image != null)
                button.TextImageRelation = TextImageRelation.ImageBeforeText;
            button.TextAlign = Appearance.ContentAlignment(ContentAlignment.MiddleCenter);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            button.Font = Font;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Form form = FindForm();
            if (form != null && DialogResult != DialogResult.None)
                form.DialogResult = DialogResult;
        }

        public void NotifyDefault(bool value)
        {
            button.NotifyDefault(value);
        }

        public void PerformClick()
        {
            if (Enabled && Visible)
                OnClick(EventArgs.Empty);
        }
    }

    /// <summary>A titled frame around other controls (a WinForms GroupBox).</summary>
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(false);
        }
    }
}
