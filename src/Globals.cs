using System.Collections;

namespace EvnoTo
{
	/// <summary>
	/// Codes retour des services LOAD.
	/// </summary>
	internal class CR
	{
		public const int OK = 1;
		public const int KO = -1;
	}

	/// <summary>
	/// Donnees de la session (utilisateur connecte) et acces aux libelles de l'utilisateur.
	/// </summary>
	internal class Globals
	{
		public static string user = "";
		public static string password = "";
		public static string profil = "";
		public static string nom = "";
		public static string version = "EvnoTo 1.0";
		public static int profondeurStandard = 0;

		private static ArrayList listeLibelles = new ArrayList();
		private static bool libellesCharges = false;

		/// <summary>
		/// Texte du libelle id pour l'utilisateur, ou id lui-meme quand la liste ne l'a pas. La
		/// liste est chargee du service au premier appel.
		/// </summary>
		public static string getLibelle(string id)
		{
			if (!libellesCharges)
			{
				libellesCharges = true;
				string liste = "";
				if (LOADServices.GetListeLibellesUser("@", "#", ref liste) == CR.OK)
					ClassUtils.FillArrayListLibelle(ref listeLibelles, "@", "#", ref liste);
			}
			foreach (libelle lib in listeLibelles)
			{
				if (lib.id == id)
					return (lib.value);
			}
			return (id);
		}
	}
}
