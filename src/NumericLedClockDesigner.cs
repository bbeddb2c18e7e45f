/*
 * At design time, hides the inherited properties listed in arrProps from the property grid, after
 * the base designer has filtered them.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections;

namespace GALDALOR.Instruments.NumericLed
{
    public class NumericLedClockDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        protected override void PostFilterProperties(IDictionary Properties)
        {
            base.PostFilterProperties(Properties);
            string[] arrProps = {"Font","BackgroundImage","ForeColor","RightToLeft","TabStop","TabIndex","CausesValidation","Enabled","AutoScrollMargin","AutoScrollMinSize"};
            foreach( string s in arrProps ){	Properties.Remove(s);	}
        }
    }
}
