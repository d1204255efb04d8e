/*
 * Runs one session of the point-of-sale application. It refuses to start if another instance is
 * already running, then shows a loading form modally while the main form is prepared. After that
 * it cycles through a small state machine: login (or creating the first user when none is active),
 * table selection for cashiers in restaurant mode, and the main form. Closing the main form
 * returns to login. The loop ends on a cancelled dialog or a disposed main form, after which the
 * forms are disposed and the printer is disconnected.
 */
using System;
using System.Windows.Forms;

namespace ThermalSeller
{
    static class Global
    {
        public const string LogoFileName = "Logo.png";

        /// <summary>
        /// These are shared instances built when the class is first used. Run reads dbThermal,
        /// Configuration and Sell, and replaces User after each successful login or user creation.
        /// </summary>
        public static DbThermal dbThermal = new DbThermal();
		public static cConfiguration Configuration = new cConfiguration();
        public static VirtualPrinter ThermalPrinter = new VirtualPrinter();
        public static Pos.Data.cLicense license = new Pos.Data.cLicense();
		public static Pos.Data.cUser User = new Pos.Data.cUser();
        public static Pos.Data.cSale Sell = new Pos.Data.cSale();

        public static string LocalFolder;

        public static void Run()
        {
            if (!Pos.Data.cData.isOnlyInstance())
            {
                InfoBox.InformationBox.ShowDialog("Aplikacija je već pokrenuta!\nZabranjen je rad sa više aplikacija istovremeno.", "GREŠKA", InfoBox.Icons.Error);
                return;
            }

			FmMain fmMain = new FmMain();
			FmInitLoad fmInitLoad = new FmInitLoad(fmMain, Global.LocalFolder + "\\" + LogoFileName);
             
            // Ovo pozivamo da bi se prikazala PitForma odmah a u medjuvremenu se ucitava ostatak
            DialogResult res = fmInitLoad.ShowDialog();
			fmInitLoad.Dispose();
            // Any result other than OK from the loading form ends Run before a login dialog is
            // ever shown.
            if (res != DialogResult.OK) return;
			if (dbThermal.Items.Error.Length > 0)
				InfoBox.InformationBox.ShowDialog(dbThermal.Items.Error, "UPOZORENJE", InfoBox.Icons.Warning);

            // State 0 means login, 1 means table selection and 2 means the main form. Setting
            // bActive to false leaves the loop.
            int State = 0;
			bool bActive = true;
            FmLogin FmLogIn = new FmLogin();
            FmLogIn.Init(Configuration.ApplicationSettings);
            FmTables FmTables = new FmTables();
             
            while (bActive)
			{   
                FmUser FMu;
                int selectedTable;
 
                switch (State)
				{
                    case 0:
                        // With no active users, a first user must be created through FmUser.
                        // Cancelling that dialog ends the whole run.
                        if (dbThermal.Users.ActiveCount == 0)
						{
                            FMu = new FmUser(dbThermal.Users, true);
							res = FMu.ShowDialog();
							if (res == DialogResult.OK)
							{
								User = FMu.GetControlData();
								dbThermal.Users.UpdateUser(ref User);
								State = 2;
								// The value 1 is passed as the table when no table selection step
								// takes place.
								fmMain.OrganiseForm(User, 1);										
							}
							else
							{
								bActive = false;								
							}
							FMu.Dispose();							 
						}
						else
						{
                            res = FmLogIn.ShowDialog();
							if (res == DialogResult.OK)
							{								
								// A null result means the credentials did not match. State stays
								// 0, so the same login dialog is shown again on the next pass.
								User = dbThermal.Users.GetUser(FmLogIn.UserName, FmLogIn.Password, Configuration.ApplicationSettings.RestaurantMode);
                                if (User == null)
                                    InfoBox.InformationBox.ShowDialog("Neuspešna prijava!", "GREŠKA", InfoBox.Icons.Error);
                                else
                                {
                                    User.EcrNumber = FmLogIn.EcrNumber;
                                    // Only a Kasir user in restaurant mode goes through table
                                    // selection before the main form.
                                    if (User.Type == Pos.Data.UserType.Kasir && Configuration.ApplicationSettings.RestaurantMode)
                                    {
                                        State = 1;
                                    }
                                    else
                                    {
                                        fmMain.OrganiseForm(User, 1);
                                        State = 2;
                                    }
                                }
							}
							else bActive = false;
						}
						 
						break;

					case 1: // prikaz stolova
                        FmTables.Init(Sell);
						res = FmTables.ShowDialog();
						if (res == DialogResult.OK)
						{
							selectedTable = FmTables.SelectedTable;
							fmMain.OrganiseForm(User, selectedTable);
							State = 2;
						}
						else
						{
							// Cancelling the table selection clears the login fields and goes back
							// to state 0.
							FmLogIn.Clear();
							State = 0; // natrag na login						
						} 
						break;

					case 2: 
						fmMain.ShowDialog();
						// Application.Exit/Restart (backup restored, items deleted) disposes the forms: the run ends.
						if (fmMain.IsDisposed) { bActive = false; break; }
						// When the main form closes normally, the login fields are cleared and the
						// loop returns to state 0 for the next user.
						FmLogIn.Clear();
						State = 0; // natrag na login						
						break;
				}
            }//while

            // These forms are created once before the loop and reused across sessions, so they are
            // disposed only after the loop ends.
            FmLogIn.Dispose(); 
            FmTables.Dispose();

			fmMain.Dispose();

            ThermalPrinter.Disconnect(ThermalPrinter.DEFAULT_MESSAGE, ""); 
        } 
    } 
}
