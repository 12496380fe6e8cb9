/*
 * Splits one parameter line into a key and a value around '=', trimming both; decode fills the
 * public fields cle and valeur directly and reports success as a bool.
 */
namespace EvnoTo
{
    using System.Windows.Forms;

    public class Parametre
    {
        private const string S_SEP_PARAMETRE = "=";

        public string cle = "";
        public string valeur = "";

        /// <summary>
        /// The second read starts at the index the first one returned; if it fails, false is
        /// returned after a message with cle already set and trimmed.
        /// </summary>
        public bool decode(string ligneParametre)
        {
            int iNext;
            int index1 = 0;
            int index2 = 0;

            /// cle du parametre ////////////////////////////////////////////
            iNext = ClassUtils.GetNextChampByRef(ref ligneParametre, S_SEP_PARAMETRE, index1, out cle, out index2);
            if (iNext != 1)
            {
                MessageBox.Show("Pb decodeParametre");
                return false;
            }

            index1 = index2;

            cle = cle.Trim();
            ///////////////////////////////////////////
            
            /// valeur du parameture ////////////////////////////////////////////
            iNext = ClassUtils.GetNextChampByRef(ref ligneParametre, S_SEP_PARAMETRE, index1, out valeur, out index2);
            if (iNext != 1)
            {
                MessageBox.Show("Pb decodeParametre");
                return false;
            }

            index1 = index2;

            valeur = valeur.Trim();
            ///////////////////////////////////////////

            return true;
        }
    }
}
