/*
 * Form whose docked web browser loads the URL string passed to SetUrl.
 */
namespace Setup
{
    using System;
    using System.Windows.Forms;

    public partial class Information : Form
    {
        public Information()
        {
            InitializeComponent();
        }

        public void SetUrl(string url)
        {
            webBrowser.Url = new Uri(url);
        }
    }
}
