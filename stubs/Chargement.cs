// Stand-in for the loading engine (not the real optimiser): the trucks, items and labels it
// answers with, read from its data file. See MoteurChargement.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace LoadEngineStub
{
	class Article
	{
		public int numero;
		public string code, fournisseur, gareExpedition, gareDestination, dateConsommation, packaging;
		public char matiere, typeDessin;
		public int x, y, z, dx, dy, dz;
		public double poids;
	}

	/// <summary>
	/// Articles poses l'un sur l'autre sur la meme empreinte, du bas vers le haut.
	/// </summary>
	class Pile
	{
		public int numero;
		public List<Article> articles = new List<Article>();
		public Article Bas { get { return articles[0]; } }
		public Article Haut { get { return articles[articles.Count - 1]; } }
		public double Poids { get { return articles.Sum(a => a.poids); } }
	}

	class Camion
	{
		public string ident, usine, circuit, tournee, depart, arrivee;
		public int longueur, largeur, hauteur, poidsMax;
		public List<Article> articles = new List<Article>();
		public List<Pile> piles = new List<Pile>();

		public double PoidsTotal { get { return articles.Sum(a => a.poids); } }

		public int XMax { get { return articles.Count == 0 ? 0 : articles.Max(a => a.x + a.dx); } }

		/// <summary>
		/// Trop lourd, ou un article qui sort de la caisse.
		/// </summary>
		public bool AvecAnomalie
		{
			get
			{
				return PoidsTotal > poidsMax || articles.Any(a => a.x < 0 || a.y < 0 || a.z < 0
					|| a.x + a.dx > longueur || a.y + a.dy > largeur || a.z + a.dz > hauteur);
			}
		}

		/// <summary>
		/// Centre de gravite: moyenne des centres des articles ponderee par leur poids (mm).
		/// </summary>
		public int[] CentreDeGravite()
		{
			double poids = PoidsTotal;
			if (poids <= 0)
				return new int[] { 0, 0, 0 };
			return new int[] {
				(int)Math.Round(articles.Sum(a => a.poids * (a.x + a.dx / 2.0)) / poids),
				(int)Math.Round(articles.Sum(a => a.poids * (a.y + a.dy / 2.0)) / poids),
				(int)Math.Round(articles.Sum(a => a.poids * (a.z + a.dz / 2.0)) / poids) };
		}

		/// <summary>
		/// Valeurs distinctes d'un critere de legende, triees; l'indice d'une valeur est sa couleur.
		/// </summary>
		public List<string> Legende(Func<Article, string> critere)
		{
			return articles.Select(critere).Distinct().OrderBy(v => v, StringComparer.Ordinal).ToList();
		}

		public Pile PileDe(Article article)
		{
			return piles.First(p => p.articles.Contains(article));
		}
	}

	class Chargement
	{
		public List<Camion> camions = new List<Camion>();
		public List<KeyValuePair<string, string>> libelles = new List<KeyValuePair<string, string>>();

		/// <summary>
		/// Lignes "T|..." camion, "I|..." article, "L|id|texte" libelle; "#" commente.
		/// </summary>
		public static Chargement Lire(string fichier)
		{
			Chargement chargement = new Chargement();
			foreach (string ligne in File.ReadAllLines(fichier))
			{
				if (ligne.Trim() == "" || ligne.StartsWith("#"))
					continue;
				string[] c = ligne.Split('|');
				if (c[0] == "T")
				{
					chargement.camions.Add(new Camion {
						ident = c[1], usine = c[2], circuit = c[3], tournee = c[4], depart = c[5], arrivee = c[6],
						longueur = int.Parse(c[7]), largeur = int.Parse(c[8]), hauteur = int.Parse(c[9]), poidsMax = int.Parse(c[10]) });
				}
				else if (c[0] == "I")
				{
					Camion camion = chargement.Camion(c[1]);
					camion.articles.Add(new Article {
						numero = camion.articles.Count + 1, code = c[2], fournisseur = c[3], gareExpedition = c[4],
						gareDestination = c[5], dateConsommation = c[6], packaging = c[7], matiere = c[8][0], typeDessin = c[9][0],
						x = int.Parse(c[10]), y = int.Parse(c[11]), z = int.Parse(c[12]),
						dx = int.Parse(c[13]), dy = int.Parse(c[14]), dz = int.Parse(c[15]),
						poids = double.Parse(c[16], CultureInfo.InvariantCulture) });
				}
				else if (c[0] == "L")
					chargement.libelles.Add(new KeyValuePair<string, string>(c[1], c[2]));
			}
			foreach (Camion camion in chargement.camions)
			{
				var groupes = camion.articles.GroupBy(a => new { a.x, a.y, a.dx, a.dy }).OrderBy(g => g.Key.x).ThenBy(g => g.Key.y);
				foreach (var groupe in groupes)
					camion.piles.Add(new Pile { numero = camion.piles.Count + 1, articles = groupe.OrderBy(a => a.z).ToList() });
			}
			return chargement;
		}

		public Camion Camion(string ident)
		{
			return camions.FirstOrDefault(c => c.ident == ident);
		}
	}
}
