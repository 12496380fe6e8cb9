// Stand-in for the loading engine, an optimiser with its database that is not rebuilt here. It
// answers the program's file exchange in the communication folder, and computes every answer from
// the trucks, items and labels of the data file it reads at start (stubs/echantillon.txt).
//   mono LoadEngine.exe <communication folder> <data file>
// It runs until it is stopped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace LoadEngineStub
{
	/// <summary>
	/// Etat d'un utilisateur: connexion, camion courant, derniers calculs 2D et 3D, angles.
	/// </summary>
	class Session
	{
		public bool connecte;
		public string camionCourant = "";
		public Vues2D vues2D;
		public Camion camion3D;
		public double echelle3D;
		public Dictionary<Article, int> rangs;
		public int[] angles = new int[3];
	}

	public class MoteurChargement
	{
		Chargement chargement;
		Dictionary<string, Session> sessions = new Dictionary<string, Session>();

		public static void Main(string[] args)
		{
			Servir(args[0], args[1]);
		}

		/// <summary>
		/// A chaque envoiOK.txt: lit envoi.txt, supprime envoiOK.txt, ecrit reponse.txt puis
		/// reponseOK.txt. Ne rend jamais la main.
		/// </summary>
		public static void Servir(string dossier, string fichierDonnees)
		{
			MoteurChargement moteur = new MoteurChargement { chargement = Chargement.Lire(fichierDonnees) };
			Directory.CreateDirectory(dossier);
			string envoiOK = Path.Combine(dossier, "envoiOK.txt"), reponseOK = Path.Combine(dossier, "reponseOK.txt");
			File.Delete(envoiOK);
			File.Delete(reponseOK);
			while (true)
			{
				if (File.Exists(envoiOK))
				{
					string demande = File.ReadAllText(Path.Combine(dossier, "envoi.txt"));
					File.Delete(envoiOK);
					File.WriteAllText(Path.Combine(dossier, "reponse.txt"), moteur.Repondre(demande));
					File.WriteAllText(reponseOK, "OK");
				}
				Thread.Sleep(5);
			}
		}

		/// <summary>
		/// "SERVICE|N|f0|...|" donne "N|f0|f1|...|", f0 le code retour. Une demande inconnue, mal
		/// comptee, ou sur un camion ou un id inconnu recoit une reponse sans champ ("0|"), que le
		/// programme refuse quel que soit le service.
		/// </summary>
		public string Repondre(string demande)
		{
			string[] c = demande.TrimEnd('\r', '\n').Split('|');
			try
			{
				int n = int.Parse(c[1]);
				if (c.Length < n + 2)
					return Reponse();
				string[] f = c.Skip(2).Take(n).ToArray();
				if (!sessions.ContainsKey(f[0]))
					sessions[f[0]] = new Session();
				string[] champs = Service(c[0], f, sessions[f[0]]);
				return champs == null ? Reponse() : Reponse(new[] { "1" }.Concat(champs).ToArray());
			}
			catch (Exception)
			{
				return Reponse();
			}
		}

		static string Reponse(params string[] champs)
		{
			return champs.Length + "|" + string.Concat(champs.Select(ch => ch + "|"));
		}

		static string Nombre(double valeur)
		{
			return valeur.ToString("0.##", CultureInfo.InvariantCulture);
		}

		Camion CamionConnu(string ident)
		{
			Camion camion = chargement.Camion(ident);
			if (camion == null)
				throw new ArgumentException("camion inconnu: " + ident);
			return camion;
		}

		/// <summary>
		/// Les champs de la reponse apres le code retour, ou null pour une demande refusee.
		/// </summary>
		string[] Service(string service, string[] f, Session s)
		{
			switch (service + "/" + f.Length)
			{
				case "LOAD_ConnecterUser/2":
					string resultat = s.connecte ? "ID_LIB_MESSAGE_DEJA_CONNECTE" : "OK";
					string dejaConnecte = s.connecte ? "1" : "0";
					s.connecte = true;
					return new[] { resultat, "user", f[0], "", "", "", dejaConnecte };
				case "LOAD_DeconnecterUser/2":
					sessions.Remove(f[0]);
					return new string[0];
				case "LOAD_GetListeLibellesUser/3":
					return new[] { string.Join(f[1], chargement.libelles.Select(l => l.Key + f[2] + l.Value)) };
				case "LOAD_GetListeCamionsCircuitTourneeDates/9":
					List<string> idents = chargement.camions.Where(k => Filtre(f[2], k.usine) && Filtre(f[3], k.circuit) && Filtre(f[4], k.tournee)
						&& (f[5] == "*" || string.CompareOrdinal(k.depart, f[5]) >= 0) && (f[6] == "*" || string.CompareOrdinal(k.depart, f[6]) <= 0)
						&& (f[7] == "*" || string.CompareOrdinal(k.arrivee, f[7]) >= 0) && (f[8] == "*" || string.CompareOrdinal(k.arrivee, f[8]) <= 0))
						.Select(k => k.ident).ToList();
					return new[] { string.Join(f[1], idents), idents.Count.ToString() };
				case "LOAD_SelectionnerCamionCourant/2":
					s.camionCourant = CamionConnu(f[1]).ident;
					return new string[0];
				case "LOAD_DeselectionnerCamionCourant/2":
					CamionConnu(f[1]);
					s.camionCourant = "";
					return new string[0];
				case "LOAD_GetInfosCamion/2":
					return InfosCamion(CamionConnu(f[1]));
				case "LOAD_CalculVuesRectangle/3":
					Camion camion = CamionConnu(f[1]);
					s.vues2D = Vues2D.Calculer(camion, double.Parse(f[2], CultureInfo.InvariantCulture) / camion.largeur);
					return new string[0];
				case "LOAD_GetInfosDessin/5":
					return Depassement(InfosDessin(Calcule2D(s, f[1]), f[2], f[3]), f[4]);
				case "LOAD_GetListePackagingTypePourLegende/3":
					return Legende(CamionConnu(f[1]), a => a.packaging, f[2]);
				case "LOAD_GetListeFournisseursPourLegende/3":
					return Legende(CamionConnu(f[1]), a => a.fournisseur, f[2]);
				case "LOAD_GetListeGaresExpeditionPourLegende/3":
					return Legende(CamionConnu(f[1]), a => a.gareExpedition, f[2]);
				case "LOAD_GetListeGaresDestinationPourLegende/3":
					return Legende(CamionConnu(f[1]), a => a.gareDestination, f[2]);
				case "LOAD_GetListeDatesConsommationPourLegende/3":
					return Legende(CamionConnu(f[1]), a => a.dateConsommation, f[2]);
				case "LOAD_GetClipInfosCamion/2":
					return Grille(ClipInfosCamion(CamionConnu(f[1])));
				case "LOAD_GetClipContenuCamion/2":
					return Grille(ClipContenuCamion(CamionConnu(f[1])));
				case "LOAD_GetClipInfoPile/3":
					return Grille(ClipInfoPile(Calcule2D(s, f[1]).dessus.Single(r => r.idVue == int.Parse(f[2])).pile));
				case "LOAD_GetClipRectDL/4":
					camion = CamionConnu(f[1]);
					return Grille(ClipArticles(camion, RectDL(s, camion, int.Parse(f[2]), f[3])));
				case "LOAD_CalculCubes3D/3":
					s.camion3D = CamionConnu(f[1]);
					s.echelle3D = double.Parse(f[2], CultureInfo.InvariantCulture) / s.camion3D.largeur;
					return new string[0];
				case "LOAD_CalculRangsAffichage3DPiles/2":
					s.rangs = Rangs(Calcule3D(s, f[1]));
					return new string[0];
				case "LOAD_ResetRotationCamion/2":
					Calcule3D(s, f[1]);
					s.angles = new int[3];
					return new string[0];
				case "LOAD_AppliquerRotationSurCamion/5":
					Calcule3D(s, f[1]);
					for (int i = 0; i < 3; i++)
						s.angles[i] += int.Parse(f[2 + i]);
					return new string[0];
				case "LOAD_GetInfosDessin3D/6":
					return Depassement(InfosDessin3D(Calcule3D(s, f[1]), s, f[2], f[3], f[4]), f[5]);
				default:
					return null;
			}
		}

		static bool Filtre(string critere, string valeur)
		{
			return critere == "*" || critere == valeur;
		}

		static Vues2D Calcule2D(Session s, string ident)
		{
			if (s.vues2D == null || s.vues2D.camion.ident != ident)
				throw new InvalidOperationException("vues 2D non calculees: " + ident);
			return s.vues2D;
		}

		static Camion Calcule3D(Session s, string ident)
		{
			if (s.camion3D == null || s.camion3D.ident != ident)
				throw new InvalidOperationException("cubes 3D non calcules: " + ident);
			return s.camion3D;
		}

		static string[] Depassement(string tampon, string tailleMax)
		{
			return new[] { tampon, tampon.Length > int.Parse(tailleMax) ? "1" : "0" };
		}

		string[] InfosCamion(Camion k)
		{
			int[] g = k.CentreDeGravite();
			return new[] { k.circuit, k.tournee, k.longueur.ToString(), k.largeur.ToString(), k.hauteur.ToString(), k.XMax.ToString(),
				Nombre(k.PoidsTotal), k.poidsMax.ToString(), g[0].ToString(), g[1].ToString(), g[2].ToString(), k.depart, k.arrivee,
				k.AvecAnomalie ? "1" : "0" };
		}

		static string[] Legende(Camion camion, Func<Article, string> critere, string sep)
		{
			List<string> valeurs = camion.Legende(critere);
			return new[] { valeurs.Count.ToString(), string.Join(sep, valeurs) };
		}

		/// <summary>
		/// 'K' (ou 'k' en anomalie), longueur, largeur, hauteur, xMax (mm), centre de gravite en
		/// unites de vue, puis les vues de droite, de gauche et de dessus: un nombre et autant de
		/// rectangles de 21 champs.
		/// </summary>
		static string InfosDessin(Vues2D vues, string sepLigne, string sepCol)
		{
			Camion k = vues.camion;
			int[] g = k.CentreDeGravite();
			List<string> champs = new List<string> { k.AvecAnomalie ? "k" : "K", k.longueur.ToString(), k.largeur.ToString(), k.hauteur.ToString(),
				k.XMax.ToString() };
			champs.AddRange(g.Select(c => Vues2D.Echelle(c, vues.echelle).ToString()));
			foreach (List<Rect2D> vue in new[] { vues.droite, vues.gauche, vues.dessus })
			{
				champs.Add(vue.Count.ToString());
				champs.AddRange(vue.Select(r => Rectangle(k, r, sepCol)));
			}
			return string.Join(sepLigne, champs);
		}

		static string Rectangle(Camion k, Rect2D r, string sep)
		{
			Article a = r.article;
			List<Article> articles = r.Articles;
			double poids = articles.Sum(x => x.poids);
			string infos = r.pile != null
				? string.Format(CultureInfo.InvariantCulture, "P{0}: {1} article(s), {2}x{3}x{4} mm, {5} kg", r.pile.numero, articles.Count, a.dx, a.dy, articles.Sum(x => x.dz), Nombre(poids))
				: string.Format(CultureInfo.InvariantCulture, "{0} {1}, {2}x{3}x{4} mm, {5} kg", a.code, a.fournisseur, a.dx, a.dy, a.dz, Nombre(poids));
			return string.Join(sep, new[] { r.idVue.ToString(), Indice(k, a, x => x.fournisseur), Indice(k, a, x => x.gareExpedition),
				Indice(k, a, x => x.gareDestination), Indice(k, a, x => x.dateConsommation), r.left.ToString(), r.top.ToString(),
				r.right.ToString(), r.bottom.ToString(), a.typeDessin.ToString(), a.typeDessin == 'U' ? "1" : "0",
				Indice(k, a, x => x.packaging), "1", k.PileDe(a).articles.Count > 1 ? "1" : "0", a.matiere.ToString(), "1",
				r.pile != null ? "P" + r.pile.numero : a.code, infos, a.numero.ToString(), Densite(poids, a).ToString(), r.premierPlan.ToString() });
		}

		static string Indice(Camion k, Article a, Func<Article, string> critere)
		{
			return k.Legende(critere).IndexOf(critere(a)).ToString();
		}

		/// <summary>
		/// Poids sur l'empreinte, en kg/m2.
		/// </summary>
		static int Densite(double poids, Article a)
		{
			return (int)Math.Round(poids * 1e6 / ((double)a.dx * a.dy));
		}

		/// <summary>
		/// Lignes separees par "\r", cellules par "\t", la ligne 0 les titres; lignes, colonnes, texte.
		/// </summary>
		static string[] Grille(List<string[]> lignes)
		{
			return new[] { lignes.Count.ToString(), lignes.Max(l => l.Length).ToString(), string.Join("\r", lignes.Select(l => string.Join("\t", l))) };
		}

		static List<string[]> ClipInfosCamion(Camion k)
		{
			return new List<string[]> {
				new[] { "Truck", "Plant", "Circuit", "Round", "Departure", "Arrival", "L x W x H (mm)", "Loaded length (mm)", "Weight (kg)", "Max weight (kg)", "Stacks", "Items" },
				new[] { k.ident, k.usine, k.circuit, k.tournee, k.depart, k.arrivee, k.longueur + " x " + k.largeur + " x " + k.hauteur, k.XMax.ToString(),
					Nombre(k.PoidsTotal), k.poidsMax.ToString(), k.piles.Count.ToString(), k.articles.Count.ToString() } };
		}

		static readonly string[] TITRES_ARTICLE = { "Stack", "No", "Code", "Supplier", "Supplier dock", "Plant dock", "Consumption date", "Packaging", "Material", "L x W x H (mm)", "Weight (kg)" };

		static string[] LigneArticle(Camion k, Article a)
		{
			return new[] { "P" + k.PileDe(a).numero, a.numero.ToString(), a.code, a.fournisseur, a.gareExpedition, a.gareDestination, a.dateConsommation,
				a.packaging, a.matiere.ToString(), a.dx + " x " + a.dy + " x " + a.dz, Nombre(a.poids) };
		}

		/// <summary>
		/// Chaque pile avec ses articles, une ligne vide (de rupture) entre deux piles.
		/// </summary>
		static List<string[]> ClipContenuCamion(Camion k)
		{
			List<string[]> lignes = new List<string[]> { TITRES_ARTICLE };
			foreach (Pile pile in k.piles)
			{
				if (pile.numero > 1)
					lignes.Add(new string[0]);
				lignes.AddRange(pile.articles.Select(a => LigneArticle(k, a)));
			}
			return lignes;
		}

		static List<string[]> ClipInfoPile(Pile pile)
		{
			Article bas = pile.Bas;
			return new List<string[]> {
				new[] { "Stack", "P" + pile.numero },
				new[] { "Items", pile.articles.Count.ToString() },
				new[] { "Footprint (mm)", bas.dx + " x " + bas.dy },
				new[] { "Position x, y (mm)", bas.x + ", " + bas.y },
				new[] { "Height (mm)", (pile.Haut.z + pile.Haut.dz - bas.z).ToString() },
				new[] { "Weight (kg)", Nombre(pile.Poids) },
				new[] { "Density (kg/m2)", Densite(pile.Poids, bas).ToString() } };
		}

		/// <summary>
		/// Mode '1': les articles du rectangle 2D id, un niveau de pile par ligne, separes par une
		/// ligne de rupture; mode '0': l'article de numero id.
		/// </summary>
		static List<Article> RectDL(Session s, Camion k, int id, string mode)
		{
			if (mode == "0")
				return new List<Article> { k.articles.Single(a => a.numero == id) };
			if (mode != "1")
				throw new ArgumentException("mode inconnu: " + mode);
			return Calcule2D(s, k.ident).Tous.Single(r => r.idVue == id).Articles;
		}

		static List<string[]> ClipArticles(Camion k, List<Article> articles)
		{
			List<string[]> lignes = new List<string[]> { TITRES_ARTICLE };
			foreach (Article a in articles)
			{
				if (lignes.Count > 1)
					lignes.Add(new string[0]);
				lignes.Add(LigneArticle(k, a));
			}
			return lignes;
		}

		/// <summary>
		/// Ordre de chargement depuis la cabine: piles par x puis y, chacune du bas vers le haut;
		/// rangs a partir de 1.
		/// </summary>
		static Dictionary<Article, int> Rangs(Camion k)
		{
			Dictionary<Article, int> rangs = new Dictionary<Article, int>();
			foreach (Article a in k.piles.SelectMany(p => p.articles))
				rangs[a] = rangs.Count + 1;
			return rangs;
		}

		/// <summary>
		/// Longueur, xMax, nombre de blocs, minimum dessine (1: les blocs du camion seuls), puis
		/// chaque bloc: type, rang, pour un article son numero et ses couleurs, ses faces visibles.
		/// </summary>
		static string InfosDessin3D(Camion k, Session s, string sepLigne, string sepInfos, string sepCoord)
		{
			if (s.rangs == null || !s.rangs.ContainsKey(k.articles[0]))
				throw new InvalidOperationException("rangs non calcules: " + k.ident);
			List<Bloc3D> blocs = Vue3D.Projeter(k, s.echelle3D, s.rangs, s.angles);
			List<string> champs = new List<string> { k.longueur.ToString(), k.XMax.ToString(), blocs.Count.ToString(), "1" };
			foreach (Bloc3D b in blocs)
			{
				List<string> infos = new List<string> { b.type.ToString(), b.rang.ToString() };
				Article a = b.article;
				if (a != null)
					infos.AddRange(new[] { a.numero.ToString(), Indice(k, a, x => x.fournisseur), Indice(k, a, x => x.gareExpedition),
						Indice(k, a, x => x.gareDestination), Indice(k, a, x => x.dateConsommation), a.typeDessin == 'U' ? "1" : "0",
						Indice(k, a, x => x.packaging), "1", k.PileDe(a).articles.Count > 1 ? "1" : "0", a.matiere.ToString(),
						Densite(a.poids, a).ToString() });
				infos.Add(b.faces.Count.ToString());
				infos.AddRange(b.faces.Select(face => string.Join(sepCoord, face.SelectMany(p => p).Select(c => ((int)Math.Round(c)).ToString()))));
				champs.Add(string.Join(sepInfos, infos));
			}
			return string.Join(sepLigne, champs);
		}
	}
}
