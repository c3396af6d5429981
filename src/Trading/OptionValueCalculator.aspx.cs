/*
 * Code-behind for an option-value calculator page. It reads spot, strike, rate, dividend yield,
 * days to expiry and volatility from text fields, and maps the call/put and American/European
 * radio buttons to integer flags. These values go to OptionCalc.CalculateOptionPrice, which
 * returns a string array. The first twelve entries fill call/put pairs of result cells, and entry
 * 12 is written back to the market value field. Exceptions are logged rather than shown to the
 * user. The Clear button transfers to a fresh copy of the page, or to the tablet page on tablets.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.Design.WebControls;
using System.Web.Configuration;
using FT.GenericBL;
using FT.TradingBL;
using FT.TradingBL.BusinessObject;
using FTWebControl;
using FT;
using System.Net.Mail;
using System.Web.Profile;
using System.Web.SessionState;
using lib = OPTIONCALCLib;
public partial class OptionValueCalculator : BasePage
{

    /// <summary>
    /// Protected so the .aspx markup can read it; it is filled on every load with the grid
    /// stylesheet include from Utility.IncludeCSS.
    /// </summary>
    protected string strCSS = string.Empty;
    /// <summary>
    /// Re-evaluated on every request in Page_Load, which runs before postback event handlers, so
    /// btnClear_Click sees the current request's tablet flag.
    /// </summary>
    protected bool IsMobileRequest;
    protected bool IsTabletRequest;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        IsMobileRequest = Utility.IsMobileDevice();
        IsTabletRequest = Utility.IsTabletDevice();
        strCSS = Utility.IncludeCSS("Grid");
        // Defaults are set only on the first request, so a postback keeps the user's option type,
        // exercise style and entered values.
        if (this.Page.IsPostBack == false)
        {
            rdbCall.Checked = true;
            rdbAmerican.Checked = true;
            txtSpotPrice.Focus();
        }
    }

    protected void btnCalculate_Click(object sender, EventArgs e)
    {
        try
        {
            double dblSpotPrice = Convert.ToDouble(txtSpotPrice.Value.Trim());
            double dblStrikePrice = Convert.ToDouble(txtStrikePrice.Value.Trim());
            double dblInterestRate = 0, dblDividendYield = 0, dblMarketValue = 0;
            double dblDaysUntilExpiration = Convert.ToDouble(txtDaysUntilExpiration.Value.Trim());
            int iCallOrPut, iAmerOrEuro;
            double dblVolatility = 0;

            // Optional inputs (rate, yield, volatility, market value) fall back to 0 when blank.
            if (txtInterestRate.Value.Trim().Length > 0)
                dblInterestRate = Convert.ToDouble(txtInterestRate.Value.Trim());
            else
                dblInterestRate = 0;

            if (txtDividendYield.Value.Trim().Length > 0)
                dblDividendYield = Convert.ToDouble(txtDividendYield.Value.Trim());
            else
                dblDividendYield = 0;

            // Flag encoding: call is 0 and put is 1; American is 0 and European is 1.
            if (rdbCall.Checked)
                iCallOrPut = 0;
            else
                iCallOrPut = 1;
            if (rdbAmerican.Checked)
                iAmerOrEuro = 0;
            else
                iAmerOrEuro = 1;

            if (txtVolatility.Value.Trim().Length > 0)
                dblVolatility = Convert.ToDouble(txtVolatility.Value);
            else
                dblVolatility = 0;

            if (txtMarketValue.Value.Trim().Length > 0)
                dblMarketValue = Convert.ToDouble(txtMarketValue.Value.Trim());
            else
                dblMarketValue = 0;

            OptionCalc objOptionCalc = new OptionCalc();
            string[] strdata = objOptionCalc.CalculateOptionPrice(dblSpotPrice, dblStrikePrice, dblInterestRate, dblDaysUntilExpiration,
                 dblVolatility, dblDividendYield, iCallOrPut, iAmerOrEuro);
            // Even indexes hold call figures and odd indexes hold put figures, in the order
            // theoretical value, delta, gamma, theta, vega, rho.
            if (strdata != null)
            {
                divTheoCall.InnerText = strdata[0];
                divTheoPut.InnerText = strdata[1];
                divDeltaCall.InnerText = strdata[2];
                divDeltaPut.InnerText = strdata[3];
                divGammaCall.InnerText = strdata[4];
                divGammaPut.InnerText = strdata[5];
                divThetaCall.InnerText = strdata[6];
                divThetaPut.InnerText = strdata[7];
                divVegaCall.InnerText = strdata[8];
                divVegaPut.InnerText = strdata[9];
                divRhoCall.InnerText = strdata[10];
                divRhoPut.InnerText = strdata[11];
                // Echoes the parsed numbers back, so a blank rate or yield field shows "0" after
                // calculating.
                txtInterestRate.Value = dblInterestRate.ToString().Trim();
                txtDividendYield.Value = dblDividendYield.ToString().Trim();
            }
            // Formats with four decimals, e.g. "12.5" becomes "12.5000".
            txtMarketValue.Value = Convert.ToDouble(strdata[12]).ToString("#0.0000");
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OptionValueCalculator.aspx", "btnCalculate_Click",
                             GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    /// <summary>
    /// Returns the library's result string split on '|', e.g. "1.2|3.4" gives ["1.2","3.4"];
    /// returns null after logging if any exception occurs.
    /// </summary>
    private string[] Calculate(double dblSpotPrice, double dblStrikePrice, double dblInterestRate, double dblDaysUntilExpiration,
                                                            double dblVolatility, double dblDividendYield, double dblMarketValue, int intCallOrPut, int intAmerOrEuro)
    {
        string strRes;
        lib.OptionCalculator oOptCal;
        string[] strarrOptionValue;
        try
        {

            oOptCal = new lib.OptionCalculator();
            strRes = oOptCal.CalculateOptionPrice(dblSpotPrice, dblStrikePrice, dblInterestRate, dblDaysUntilExpiration, dblVolatility,
                                                          dblDividendYield, dblMarketValue, intCallOrPut, intAmerOrEuro);
            strarrOptionValue = strRes.Split('|');
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OptionValueCalculator.aspx", "Calculate",
                                 GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
            strarrOptionValue = null;
        }
        return strarrOptionValue;
    }
    protected void btnClear_Click(object sender, EventArgs e)
    {
        if (IsTabletRequest == false)
        {
            // preserveForm false drops the posted form values, so the target page starts with
            // empty fields.
            Server.Transfer("~/Trading/OptionValueCalculator.aspx", false);
        }
        else
        {
            Server.Transfer("~/Tablet/OptionCalculatorTablet.aspx", false);
        }
    }
}
