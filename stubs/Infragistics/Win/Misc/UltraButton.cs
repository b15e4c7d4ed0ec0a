// Stand-in for the commercial control suite's UltraButton: a push button that shows the image
// named by its Appearance (from its ImageList) before its text, draws in the chosen button style
// and, with AutoRepeat, keeps clicking while it is held down.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraButton : Button
    {
        private const int AutoRepeatDelay = 400;
        private const int AutoRepeatInterval = 100;

        private Appearance _appearance = new Appearance();
        private UIElementButtonStyle _buttonStyle;
        private DefaultableBoolean _useOsThemes;
        private Size _imageSize = Size.Empty;
        private Size _padding = Size.Empty;
        private Timer _repeatTimer;
        private object _imageShown;
        private ImageList _imageListShown;
        private Image _scaledImage;

        public Appearance Appearance
        {
            get { return _appearance; }
            set
            {
                _appearance = value ?? new Appearance();
                ApplyStyle();
            }
        }

        /// <summary>While the left button is held down, Click is raised again and again.</summary>
        public bool AutoRepeat { get; set; }

        public UIElementButtonStyle ButtonStyle
        {
            get { return _buttonStyle; }
            set
            {
                _buttonStyle = value;
                ApplyStyle();
            }
        }

        public DefaultableBoolean UseOsThemes
        {
            get { return _useOsThemes; }
            set
            {
                _useOsThemes = value;
                ApplyStyle();
            }
        }

        /// <summary>Size the image is drawn at; empty draws it at its own size.</summary>
        public Size ImageSize
        {
            get { return _imageSize; }
            set
            {
                _imageSize = value;
                _imageListShown = null;
                Invalidate();
            }
        }

        /// <summary>Extra room left of and above the image and text.</summary>
        public new Size Padding
        {
            get { return _padding; }
            set
            {
                _padding = value;
                base.Padding = new System.Windows.Forms.Padding(value.Width, value.Height, 0, 0);
            }
        }

        private void ApplyStyle()
        {
            UseVisualStyleBackColor = _useOsThemes != DefaultableBoolean.False;
            if (_buttonStyle == UIElementButtonStyle.ButtonSoft)
            {
                FlatStyle = FlatStyle.Flat;
                FlatAppearance.BorderColor = _appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : _appearance.BorderColor;
            }
            else
            {
                FlatStyle = FlatStyle.Standard;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The image is looked up when painting, as the Appearance and the ImageList may be set
            // in either order, and only again when either changes: ImageList hands out a new copy
            // on every look-up. The button then draws it before its text.
            if (!Equals(_appearance.Image, _imageShown) || ImageList != _imageListShown)
            {
                _imageShown = _appearance.Image;
                _imageListShown = ImageList;
                if (_scaledImage != null)
                {
                    _scaledImage.Dispose();
                    _scaledImage = null;
                }
                Image image = _appearance.ResolveImage(ImageList);
                if (image != null && !_imageSize.IsEmpty && image.Size != _imageSize)
                {
                    _scaledImage = new Bitmap(image, _imageSize);
                }
                Image = _scaledImage ?? image;
            }
            ContentAlignment align = _appearance.ImageVAlign == VAlign.Bottom ? ContentAlignment.BottomCenter : ContentAlignment.MiddleCenter;
            if (ImageAlign != align)
            {
                ImageAlign = align;
            }
            TextImageRelation relation = string.IsNullOrEmpty(Text) ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText;
            if (TextImageRelation != relation)
            {
                TextImageRelation = relation;
            }
            base.OnPaint(pevent);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            if (AutoRepeat && mevent.Button == MouseButtons.Left)
            {
                if (_repeatTimer == null)
                {
                    _repeatTimer = new Timer();
                    _repeatTimer.Tick += RepeatTimer_Tick;
                }
                _repeatTimer.Interval = AutoRepeatDelay;
                _repeatTimer.Start();
            }
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            StopRepeat();
            base.OnMouseUp(mevent);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            StopRepeat();
            base.OnMouseLeave(e);
        }

        private void RepeatTimer_Tick(object sender, EventArgs e)
        {
            _repeatTimer.Interval = AutoRepeatInterval;
            if (Enabled && (MouseButtons & MouseButtons.Left) != 0)
            {
                OnClick(EventArgs.Empty);
            }
            else
            {
                StopRepeat();
            }
        }

        private void StopRepeat()
        {
            if (_repeatTimer != null)
            {
                _repeatTimer.Stop();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _repeatTimer != null)
            {
                _repeatTimer.Dispose();
                _repeatTimer = null;
            }
            if (disposing && _scaledImage != null)
            {
                _scaledImage.Dispose();
                _scaledImage = null;
            }
            base.Dispose(disposing);
        }
    }
}
