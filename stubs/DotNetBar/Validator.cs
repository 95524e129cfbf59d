// Stand-in for DevComponents DotNetBar Validator (SuperValidator, CompareValidator,
// Highlighter). Written from the program's calls: Validate() runs each control's validator,
// shows the error message through the ErrorProvider and highlights the failing control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    public enum eHighlightColor
    {
        Red
    }

    public abstract class ValidatorBase : Component
    {
        public string ErrorMessage { get; set; }

        public eHighlightColor HighlightColor { get; set; }

        /// <summary>
        /// True when the value of <paramref name="control"/> is valid.
        /// </summary>
        public abstract bool Validate(Control control);

        protected static object GetValue(Control control, string propertyName)
        {
            var property = TypeDescriptor.GetProperties(control)[string.IsNullOrEmpty(propertyName) ? "Text" : propertyName];
            return property?.GetValue(control);
        }
    }

    /// <summary>
    /// Valid when the control's Text equals the compared control's value.
    /// </summary>
    public class CompareValidator : ValidatorBase
    {
        public Control ControlToCompare { get; set; }

        public string ControlToCompareValuePropertyName { get; set; }

        public override bool Validate(Control control)
        {
            if (ControlToCompare == null)
                return true;
            return Equals(GetValue(control, "Text"), GetValue(ControlToCompare, ControlToCompareValuePropertyName));
        }
    }

    /// <summary>
    /// Marks failing controls with a coloured background until they validate.
    /// </summary>
    public class Highlighter : Component
    {
        private readonly Dictionary<Control, Color> _originalColors = new Dictionary<Control, Color>();

        public Control ContainerControl { get; set; }

        public string LicenseKey { get; set; }

        internal void SetHighlight(Control control, eHighlightColor? color)
        {
            Color original;
            if (color == null)
            {
                if (_originalColors.TryGetValue(control, out original))
                {
                    control.BackColor = original;
                    _originalColors.Remove(control);
                }
                return;
            }
            if (!_originalColors.ContainsKey(control))
                _originalColors[control] = control.BackColor;
            control.BackColor = Color.MistyRose;
        }
    }

    public class SuperValidator : Component
    {
        private readonly Dictionary<Control, ValidatorBase> _validators = new Dictionary<Control, ValidatorBase>();

        public Control ContainerControl { get; set; }

        public ErrorProvider ErrorProvider { get; set; }

        public Highlighter Highlighter { get; set; }

        public string LicenseKey { get; set; }

        public void SetValidator1(Control control, ValidatorBase validator)
        {
            if (validator == null)
                _validators.Remove(control);
            else
                _validators[control] = validator;
        }

        /// <summary>
        /// Validates every control that has a validator; false when any fails.
        /// </summary>
        public bool Validate()
        {
            var valid = true;
            foreach (var pair in _validators)
            {
                var ok = pair.Value.Validate(pair.Key);
                ErrorProvider?.SetError(pair.Key, ok ? string.Empty : pair.Value.ErrorMessage);
                Highlighter?.SetHighlight(pair.Key, ok ? (eHighlightColor?)null : pair.Value.HighlightColor);
                valid &= ok;
            }
            return valid;
        }
    }
}
