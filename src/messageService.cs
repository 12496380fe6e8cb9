using System.Collections;

namespace EvnoTo
{
	/// <summary>
	/// Champs ordonnes d'un message echange avec le service LOAD (demande ou reponse).
	/// </summary>
	internal class messageService
	{
		private ArrayList listeChamps = new ArrayList();

		public void Clear()
		{
			listeChamps.Clear();
		}

		/// <summary>
		/// Place la valeur au rang donne; les rangs manquants avant lui sont crees vides.
		/// </summary>
		public void AjoutChampPlace(string valeur, int place)
		{
			while (listeChamps.Count <= place)
				listeChamps.Add("");
			listeChamps[place] = valeur;
		}

		public void AjoutChamp(string valeur)
		{
			listeChamps.Add(valeur);
		}

		public string GetChampPlace(int place)
		{
			return ((string)listeChamps[place]);
		}

		public int Count()
		{
			return (listeChamps.Count);
		}
	}
}
