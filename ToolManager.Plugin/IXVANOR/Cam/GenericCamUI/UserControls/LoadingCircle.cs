/*
 * Draws a ring of spokes by hand and animates it with a WinForms timer. Each tick advances
 * _leadSpoke and invalidates, and OnPaint redraws every spoke with an alpha that falls with its
 * distance behind the lead. Active starts and stops the timer, RotationSpeed is its interval, and
 * changes to the spokes show at the next paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IXVANOR.Cam.GenericCamUI.UserControls
{
    /// <summary>
    /// A spinner: NumberSpoke spokes around the centre, from InnerCircleRadius to
    /// OuterCircleRadius, the leading one in Color and the others fading; while Active, a timer
    /// moves the lead on every RotationSpeed milliseconds.
    /// </summary>
    public class LoadingCircle : Control
    {
        public enum StylePresets
        {
            MacOSX,
            Custom
        }

        /// <summary>
        /// A WinForms timer raises Tick on the UI thread, so the handler can call Invalidate
        /// directly.
        /// </summary>
        private readonly Timer _timer = new Timer();
        private int _numberSpoke = 12;
        /// <summary>
        /// Always from 0 to _numberSpoke - 1, kept in range by the modulo in the tick handler and
        /// in the NumberSpoke setter.
        /// </summary>
        private int _leadSpoke;
        private StylePresets _stylePreset = StylePresets.Custom;

        public LoadingCircle()
        {
            // All drawing goes through OnPaint, double-buffered; ResizeRedraw repaints on a size
            // change because the centre depends on the size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            _timer.Tick += (sender, e) =>
            {
                _leadSpoke = (_leadSpoke + 1) % _numberSpoke;
                Invalidate();
            };
        }

        public Color Color { get; set; } = Color.DarkGray;

        public int InnerCircleRadius { get; set; } = 6;

        public int OuterCircleRadius { get; set; } = 10;

        public int SpokeThickness { get; set; } = 2;

        public int NumberSpoke
        {
            get => _numberSpoke;
            set
            {
                // At least one spoke, so the modulo and the division never divide by zero. The
                // lead is then brought back into range: with lead 10, setting 8 spokes makes it 2.
                _numberSpoke = Math.Max(1, value);
                _leadSpoke %= _numberSpoke;
                Invalidate();
            }
        }

        public int RotationSpeed
        {
            get => _timer.Interval;
            // Values below 1 are raised to 1, because a WinForms Timer rejects an interval below
            // 1.
            set => _timer.Interval = Math.Max(1, value);
        }

        public bool Active
        {
            get => _timer.Enabled;
            set
            {
                _timer.Enabled = value;
                Invalidate();
            }
        }

        /// <summary>
        /// A preset sets the spokes' number, thickness and radii; Custom keeps them.
        /// </summary>
        public StylePresets StylePreset
        {
            get => _stylePreset;
            set
            {
                _stylePreset = value;
                // MacOSX gives 12 spokes, 2 thick, from radius 5 to 11. Changing those properties
                // later does not switch StylePreset back, and choosing Custom restores nothing.
                if (value == StylePresets.MacOSX)
                    SetSpokes(12, 2, 5, 11);
            }
        }

        private void SetSpokes(int numberSpoke, int spokeThickness, int innerCircleRadius, int outerCircleRadius)
        {
            NumberSpoke = numberSpoke;
            SpokeThickness = spokeThickness;
            InnerCircleRadius = innerCircleRadius;
            OuterCircleRadius = outerCircleRadius;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            var centre = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < _numberSpoke; i++)
            {
                // The lead spoke is drawn fully, each one behind it fainter.
                int age = (_leadSpoke - i + _numberSpoke) % _numberSpoke;
                // Integer arithmetic: with 12 spokes, age 11 gives 255 - 2200/12 = 72. Alpha never
                // drops below 56, because age * 200 / n stays under 200.
                int alpha = 255 - age * 200 / _numberSpoke;
                // Spoke 0 points right; because screen y grows downwards, rising indices, and with
                // them the lead, turn clockwise.
                double angle = 2 * Math.PI * i / _numberSpoke;
                var direction = new PointF((float)Math.Cos(angle), (float)Math.Sin(angle));
                using (var pen = new Pen(Color.FromArgb(alpha, Color), SpokeThickness) { StartCap = LineCap.Round, EndCap = LineCap.Round })
                {
                    e.Graphics.DrawLine(pen,
                        centre.X + direction.X * InnerCircleRadius, centre.Y + direction.Y * InnerCircleRadius,
                        centre.X + direction.X * OuterCircleRadius, centre.Y + direction.Y * OuterCircleRadius);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
