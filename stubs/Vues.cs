// Stand-in for the loading engine (not the real optimiser): the 2D rectangles and the projected 3D
// blocks it computes from the data file. See MoteurChargement.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LoadEngineStub
{
	/// <summary>
	/// Un rectangle d'une vue 2D, en unites de vue; Top au-dessus de Bottom.
	/// </summary>
	class Rect2D
	{
		public int idVue, left, top, right, bottom;
		public char premierPlan = '1';
		public Article article;
		public Pile pile;

		/// <summary>
		/// Les articles derriere le rectangle: ceux de la pile, ou l'article seul.
		/// </summary>
		public List<Article> Articles { get { return pile != null ? pile.articles : new List<Article> { article }; } }
	}

	/// <summary>
	/// Vues de droite, de gauche et de dessus d'un camion a une echelle donnee.
	/// </summary>
	class Vues2D
	{
		public Camion camion;
		public double echelle;
		public List<Rect2D> droite = new List<Rect2D>(), gauche = new List<Rect2D>(), dessus = new List<Rect2D>();

		public IEnumerable<Rect2D> Tous { get { return droite.Concat(gauche).Concat(dessus); } }

		/// <summary>
		/// La vue de droite regarde le camion du cote y = 0, la vue de gauche du cote y = largeur;
		/// chaque vue liste ses articles du plus loin au plus proche.
		/// </summary>
		public static Vues2D Calculer(Camion camion, double echelle)
		{
			Vues2D vues = new Vues2D { camion = camion, echelle = echelle };
			int idVue = 0;
			vues.droite = VueDeCote(camion.articles.OrderByDescending(a => a.y).ToList(), echelle, ref idVue);
			vues.gauche = VueDeCote(camion.articles.OrderBy(a => a.y + a.dy).ToList(), echelle, ref idVue);
			foreach (Pile pile in camion.piles)
			{
				Article bas = pile.Bas;
				vues.dessus.Add(new Rect2D { idVue = ++idVue, pile = pile, article = pile.Haut,
					left = Echelle(bas.x, echelle), right = Echelle(bas.x + bas.dx, echelle),
					bottom = Echelle(bas.y, echelle), top = Echelle(bas.y + bas.dy, echelle) });
			}
			return vues;
		}

		/// <summary>
		/// Un article est au premier plan quand aucun article plus proche ne le recouvre.
		/// </summary>
		static List<Rect2D> VueDeCote(List<Article> loinAPres, double echelle, ref int idVue)
		{
			List<Rect2D> rects = new List<Rect2D>();
			for (int i = 0; i < loinAPres.Count; i++)
			{
				Article a = loinAPres[i];
				bool couvert = loinAPres.Skip(i + 1).Any(b => Math.Min(a.x + a.dx, b.x + b.dx) > Math.Max(a.x, b.x)
					&& Math.Min(a.z + a.dz, b.z + b.dz) > Math.Max(a.z, b.z));
				rects.Add(new Rect2D { idVue = ++idVue, article = a, premierPlan = couvert ? '0' : '1',
					left = Echelle(a.x, echelle), right = Echelle(a.x + a.dx, echelle),
					bottom = Echelle(a.z, echelle), top = Echelle(a.z + a.dz, echelle) });
			}
			return rects;
		}

		public static int Echelle(double mm, double echelle)
		{
			return (int)Math.Round(mm * echelle);
		}
	}

	/// <summary>
	/// Un bloc 3D projete: ses faces tournees vers l'observateur, quatre points chacune.
	/// </summary>
	class Bloc3D
	{
		public char type;
		public int rang;
		public Article article;
		public double profondeur;
		public List<double[][]> faces = new List<double[][]>();
	}

	static class Vue3D
	{
		// Observateur a angles nuls: devant le camion, sur son cote y = 0 et au-dessus.
		static readonly double[] W = Normer(new double[] { -0.5, -1, 0.8 });
		static readonly double[] U = Normer(new double[] { -W[1], W[0], 0 });
		static readonly double[] V = { W[1] * U[2] - W[2] * U[1], W[2] * U[0] - W[0] * U[2], W[0] * U[1] - W[1] * U[0] };

		// Coins d'une boite (bit 1: x, 2: y, 4: z), ses six faces et leur normale sortante.
		static readonly int[][] FACES = { new[] { 0, 2, 6, 4 }, new[] { 1, 3, 7, 5 }, new[] { 0, 1, 5, 4 },
			new[] { 2, 3, 7, 6 }, new[] { 0, 1, 3, 2 }, new[] { 4, 5, 7, 6 } };
		static readonly double[][] NORMALES = { new double[] { -1, 0, 0 }, new double[] { 1, 0, 0 }, new double[] { 0, -1, 0 },
			new double[] { 0, 1, 0 }, new double[] { 0, 0, -1 }, new double[] { 0, 0, 1 } };

		/// <summary>
		/// Le plancher ('A') et la cabine ('i') au rang 0, puis les articles a leur rang de
		/// remplissage; tournes des angles donnes autour du centre du camion, projetes, listes du
		/// plus loin au plus proche, et decales pour que les points commencent a 0.
		/// </summary>
		public static List<Bloc3D> Projeter(Camion camion, double echelle, Dictionary<Article, int> rangs, int[] angles)
		{
			double L = camion.longueur, l = camion.largeur, h = camion.hauteur;
			List<Bloc3D> blocs = new List<Bloc3D>();
			double[][] R = Rotation(angles);
			double[] centre = { L / 2, l / 2, h / 2 };
			Ajouter(blocs, 'A', 0, null, new double[] { 0, 0, -0.02 * l, L, l, 0 }, R, centre, echelle);
			Ajouter(blocs, 'i', 0, null, new double[] { -0.14 * L, 0.2 * l, 0, -0.02 * L, 0.8 * l, 0.6 * h }, R, centre, echelle);
			foreach (Article a in camion.articles)
				Ajouter(blocs, a.typeDessin, rangs[a], a, new double[] { a.x, a.y, a.z, a.x + a.dx, a.y + a.dy, a.z + a.dz }, R, centre, echelle);

			double xMin = blocs.SelectMany(b => b.faces).SelectMany(f => f).Min(p => p[0]);
			double yMin = blocs.SelectMany(b => b.faces).SelectMany(f => f).Min(p => p[1]);
			foreach (double[] p in blocs.SelectMany(b => b.faces).SelectMany(f => f))
			{
				p[0] -= xMin;
				p[1] -= yMin;
			}
			return blocs.OrderBy(b => b.profondeur).ToList();
		}

		static void Ajouter(List<Bloc3D> blocs, char type, int rang, Article article, double[] boite, double[][] R, double[] centre, double echelle)
		{
			Bloc3D bloc = new Bloc3D { type = type, rang = rang, article = article };
			double[][] coins = new double[8][];
			for (int i = 0; i < 8; i++)
			{
				double[] p = { boite[(i & 1) != 0 ? 3 : 0] - centre[0], boite[(i & 2) != 0 ? 4 : 1] - centre[1], boite[(i & 4) != 0 ? 5 : 2] - centre[2] };
				double[] q = Produit(R, p);
				coins[i] = new double[] { echelle * Scalaire(q, U), -echelle * Scalaire(q, V) };
				bloc.profondeur += Scalaire(q, W) / 8;
			}
			for (int f = 0; f < 6; f++)
			{
				if (Scalaire(Produit(R, NORMALES[f]), W) > 1e-9)
					bloc.faces.Add(FACES[f].Select(i => (double[])coins[i].Clone()).ToArray());
			}
			blocs.Add(bloc);
		}

		static double[][] Rotation(int[] angles)
		{
			double[][] R = { new double[] { 1, 0, 0 }, new double[] { 0, 1, 0 }, new double[] { 0, 0, 1 } };
			for (int axe = 0; axe < 3; axe++)
			{
				double t = angles[axe] * Math.PI / 180, c = Math.Cos(t), s = Math.Sin(t);
				int i = (axe + 1) % 3, j = (axe + 2) % 3;
				double[][] M = { new double[] { 1, 0, 0 }, new double[] { 0, 1, 0 }, new double[] { 0, 0, 1 } };
				M[i][i] = c; M[i][j] = -s; M[j][i] = s; M[j][j] = c;
				R = Enumerable.Range(0, 3).Select(r => Enumerable.Range(0, 3).Select(k => M[r][0] * R[0][k] + M[r][1] * R[1][k] + M[r][2] * R[2][k]).ToArray()).ToArray();
			}
			return R;
		}

		static double[] Produit(double[][] M, double[] p)
		{
			return M.Select(ligne => Scalaire(ligne, p)).ToArray();
		}

		static double Scalaire(double[] a, double[] b)
		{
			return a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
		}

		static double[] Normer(double[] a)
		{
			double n = Math.Sqrt(Scalaire(a, a));
			return a.Select(c => c / n).ToArray();
		}
	}
}
