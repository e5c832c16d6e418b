using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Net.Configuration;
using System.Net.Mail;
using System.Web;

/// <summary>
/// Common services of the pages: the active menu, the licence check, date conversions, news, settings and mail.
/// </summary>
public class cls_Common
{
    /// <summary>Records the active menu and page in the session.</summary>
    public void menu(string menuName, string pageId)
    {
        HttpContext.Current.Session["ActiveMenu"] = menuName;
        HttpContext.Current.Session["ActivePageId"] = pageId;
    }

    /// <summary>1 only where an installed licence covers the page. No licence ships with this code, and this code reads none: 0.</summary>
    public int CheckPageExistsInLicense(int pageId)
    {
        return 0;
    }

    /// <summary>Turns a date typed in the given .NET format into yyyy-MM-dd.</summary>
    public string DateConvertion(string format, string date)
    {
        return DateTime.ParseExact(date.Trim(), format, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
    }

    /// <summary>Turns a date typed in the given format into yyyy-MM-dd ("D"), or yyyy-MM-dd HH:mm:ss otherwise.</summary>
    public string DateTimeConvertion(string format, string date, string type)
    {
        DateTime value = DateTime.ParseExact(date.Trim(), format, CultureInfo.InvariantCulture);
        return type == "D" ? value.ToString("yyyy-MM-dd") : value.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>Now in the time zone that is the given hours and minutes off UTC.</summary>
    public DateTime TimezoneGetDateTime(int hours, int minutes)
    {
        return DateTime.UtcNow.AddHours(hours).AddMinutes(minutes);
    }

    /// <summary>Today's news of the position (NewsEventTitle, NewsEventDescription).</summary>
    public DataSet getNewsBanner(string position)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_GetNewsBanner", "@p_Position", position);
    }

    /// <summary>MandatoryChecking of the settings.</summary>
    public DataSet GetCheckMandatory()
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_GetCheckMandatory");
    }

    /// <summary>The active year setting.</summary>
    public DataSet GetYearsetting()
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_GetYearSetting");
    }

    /// <summary>Sends the message through the SMTP settings of web.config.</summary>
    public void SendMail(MailMessage message)
    {
        message.IsBodyHtml = true;
        SmtpSection settings = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
        using (SmtpClient client = new SmtpClient())
        {
            // Mono's SmtpClient takes the delivery method and pickup folder from no configuration: hand them on.
            client.DeliveryMethod = settings.DeliveryMethod;
            client.PickupDirectoryLocation = settings.SpecifiedPickupDirectory.PickupDirectoryLocation;
            client.Send(message);
        }
    }
}
