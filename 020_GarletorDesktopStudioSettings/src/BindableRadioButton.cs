/*
 * A radio button whose bindable Value follows its check state: setting Value checks or unchecks it
 * by comparing with TrueValue, and checking it stores TrueValue into Value.
 */
using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Settings
{
  public class BindableRadioButton : RadioButton
  {
    private object _trueValue;
    private object _value;

    public object TrueValue
    {
      get { return _trueValue; }
      set { _trueValue = value; }
    }

    [System.ComponentModel.Bindable(true)]
    public object Value
    {
      get { return _value; }
      set
      {
        _value = value;
        // A null Value leaves Checked as it is, and unchecking the button never changes Value.
        if (_value != null && Checked != _value.Equals(_trueValue))
        {
          Checked = _value.Equals(_trueValue);
        }
      }
    }

    protected override void OnCheckedChanged(EventArgs e)
    {
      if (Checked)
      {
        _value = _trueValue;
      }
      base.OnCheckedChanged(e);
    }
  }
}
