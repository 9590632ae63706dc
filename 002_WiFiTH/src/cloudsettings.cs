namespace WiFi_TH
{
    /// <summary>
    /// The settings page of the Cloud set-up: the same settings as the USB set-up, followed by
    /// the Cloud login.
    /// </summary>
    public class cloudsettings : settings
    {
        public cloudsettings(outerwin form1, serialportform sport) : base(form1, sport)
        {
            this.Name = "cloudsettings";
        }

        protected override void shownext()
        {
            m_parent.showcloudlogin();
        }

        protected override void hideit()
        {
            m_parent.hidecloudsettings();
        }
    }
}
