/*
 * Serializable holder for the fields of a licence code: feature text, expiry date and days, and
 * binding and trial flags.
 */
#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// Class for manipulating of FLEXnet Publishers codes.
/// </summary>
[Serializable()]
public class FlexNetCode {
    private string featureText;
    private string expireDate;
    private bool   binds;
    private bool   isTrial;
    /// <summary>
    /// A day count kept separate from the ExpireDate string; nothing here keeps the two in step.
    /// </summary>
    private uint   expireDays;

    /// <summary>
    /// Defaults are "N/A", false, false and zero; ExpireDate stays null until it is set.
    /// </summary>
    public FlexNetCode() {
        featureText = "N/A";
        binds       = false;
        isTrial     = false;
        expireDays  = 0;
    }

    public string FeatureText {
        get { return this.featureText; }
        set { this.featureText = value; }
    }

    public string ExpireDate {
        get { return this.expireDate; }
        set { this.expireDate = value; }
    }

    public bool Binds {
        get { return this.binds; }
        set { this.binds = value; }
    }

    public bool IsTrial {
        get { return this.isTrial; }
        set { this.isTrial = value; }
    }

    public uint ExpireDays {
        get { return this.expireDays; }
        set { this.expireDays = value; }
    }
}
}
