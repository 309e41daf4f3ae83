/*
 * Builds the main window's lists from data files in the working directory. Three binary .PBD files
 * are loaded into lists of staff, family staff and task families through each class's Load method.
 * Task.PBD is read as text, and each line that sspp.UnSerialize can parse becomes a
 * SelriMex.Appointment. The window's list controls are then bound to these lists.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;

namespace MIDETO
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            List<cPersonal> listPers = new List<cPersonal>();
            // Each Load fills the list passed by ref; a new throwaway instance is created only to
            // call it.
            new cPersonal().Load("Personal.PBD", ref listPers);
            List<cFamilyPersonal> listPersonalFamily = new List<cFamilyPersonal>();
            new cFamilyPersonal().Load("FamilyPersonal.PBD", ref listPersonalFamily);
            List<cTaskFamily> listTaskFamily = new List<cTaskFamily>();
            new cTaskFamily().Load("TaskFamily.PBD", ref listTaskFamily);

            List<SelriMex.Appointment> listAppointment = new List<SelriMex.Appointment>();
            // Without Task.PBD the appointment list stays empty instead of failing.
            if (File.Exists("Task.PBD"))
            {
                foreach (string flux in File.ReadAllLines("Task.PBD", Encoding.Default))
                {
                    Task T = sspp.UnSerialize(flux);
                    // Lines that UnSerialize rejects (it returns null) are skipped, so one bad
                    // line does not stop the others.
                    if (T == null)
                    {
                        continue;
                    }
                    SelriMex.Appointment A = new SelriMex.Appointment();
                    A.AppointmentID = T.ID;
                    A.Subject = T.Caption;
                    A.Details = T.Commentaire;
                    // The appointment's Location carries the task's customer.
                    A.Location = T.Customer;
                    A.StartTime = T.DatStart;
                    A.EndTime = T.DatEnd;
                    A.Duration = T.Duration;
                    A.Couleur = T.Color;
                    A.ForeColor = T.ForeColor;
                    A.reccreatedDate = T.DatUpdate;
                    listAppointment.Add(A);
                }
            }

            // Staff lists are bound as "Nom Prenom" strings, while task families and appointments
            // are bound as objects.
            lstPersonal.ItemsSource = listPers.ConvertAll(P => P.Nom + " " + P.Prenom);
            lstFamilyPersonal.ItemsSource = listPersonalFamily.ConvertAll(r => r.Nom + " " + r.Prenom);
            lstTaskFamily.ItemsSource = listTaskFamily;
            lstTask.ItemsSource = listAppointment;
        }
    }
}
