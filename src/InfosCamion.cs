/*
 * Plain data holder for one truck's displayed information: name, circuit and round, dimensions,
 * weights, centre of gravity, departure and arrival times, and an anomalies flag. reset() returns
 * most fields to empty values.
 */
namespace EvnoTo
{
    public class InfosCamion
    {
        public bool camionVide = false;
        public string nomCamion = "";
        public bool camionOK = true;
        public int nbCamionsFictifs = 0;
        public string circuit = "";
        public string tournee = "";
        public int longueurCamion = 0;
        public int largeurCamion = 0;
        public int hauteurCamion = 0;
        public double xMax = 0.0;
        public double poidsTotalCamion = 0.0;
        public int poidsMaxAutorise = 0;
        public int xCentreDeGravite = 0;
        public int yCentreDeGravite = 0;
        public int zCentreDeGravite = 0;
        public string dateHeureDepart = "";
        public string dateHeureArrivee = "";

        /// <summary>
        /// A new instance holds '\0', which equals neither C_VRAI nor C_FAUX; only reset sets
        /// C_FAUX.
        /// </summary>
        public char cAvecAnos;

        /// <summary>
        /// camionVide and camionOK are left as they are.
        /// </summary>
        public void reset()
        {
            nomCamion = "";
            circuit = "";
            tournee = "";
            nbCamionsFictifs = 0;
            longueurCamion = 0;
            largeurCamion = 0;
            hauteurCamion = 0;
            xMax = 0.0;
            poidsTotalCamion = 0.0;
            poidsMaxAutorise = 0;
            xCentreDeGravite = 0;
            yCentreDeGravite = 0;
            zCentreDeGravite = 0;
            dateHeureDepart = "";
            dateHeureArrivee = "";
            cAvecAnos = AppConst.C_FAUX;
        }
    }
}
