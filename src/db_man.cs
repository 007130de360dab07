/*
 * Hosts a database-creation panel and a database-connection panel in one window. Only the front
 * panel can be seen, and the link label switches between them. The constructor flag picks which
 * panel starts in front. Either panel's close event closes this window. Either panel's connect
 * event is passed on through this form's connect event.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Notes_Keeper
{
    public partial class Db_man : Form
    {
        private bool create;
        private createdb_uc create_uc;
        private connectdb_uc connect_uc;
        /// <summary>
        /// Raised through connectdb when either child panel raises its connect event.
        /// </summary>
        public event Callback connect;
        public delegate void Callback();
        public Db_man(bool create)
        {
            InitializeComponent();
            create_uc = new createdb_uc();
            create_uc.close += new createdb_uc.Callback(quit);
            create_uc.connect += new createdb_uc.Callback(connectdb);
            connect_uc = new connectdb_uc();
            connect_uc.close += new connectdb_uc.Callback(quit);
            connect_uc.connect += new connectdb_uc.Callback(connectdb);
            panel1.Controls.Add(create_uc);
            panel1.Controls.Add(connect_uc);
            this.create = create;
            // linkLabel1.Tag records which panel is in front: "0" for create, "1" for connect. The
            // link handler relies on this value.
            if (create) {
                create_uc.BringToFront();
                linkLabel1.Tag = "0";
                linkLabel1.Text = "Do you have a database? click to connect.";
                Text = "Create a database - Notes Keeper";
            } else {
                connect_uc.BringToFront();
                linkLabel1.Tag = "1";
                linkLabel1.Text = "Don't you have a database? click here to create one.";
                Text = "Connect to a database - Notes Keeper";
            }
        }
        /// <summary>
        /// Either child's close closes the whole window; its caller disposes it.
        /// </summary>
        private void quit() { Close(); }
        /// <summary>
        /// Passes the child's connect on to this form's subscribers.
        /// </summary>
        private void connectdb() { connect(); }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // A Tag other than "0" or "1" makes the click do nothing.
            if (linkLabel1.Tag.ToString() == "1") {
                create_uc.BringToFront();
                linkLabel1.Text = "Do you have a database? click to connect.";
                linkLabel1.Tag = "0";
                Text = "Create a database - Notes Keeper";
            } else if (linkLabel1.Tag.ToString() == "0") {
                connect_uc.BringToFront();
                linkLabel1.Text = "Don't you have a database? click here to create one.";
                linkLabel1.Tag = "1";
                Text = "Connect to a database - Notes Keeper";
            }
        }
        /// <summary>
        /// This only closes the window, just as a child's close does.
        /// </summary>
        private void closeB_Click(object sender, EventArgs e) { Close(); }
    }
}
