/*
 * Pairs a display identifier with its information string, both starting empty.
 */
namespace EvnoTo
{
	internal class InfosAffichage2D
	{
		public string idAffichage = "";
		public string infos = "";
	}
}
