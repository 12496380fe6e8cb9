/*
 * Central store of the GDI+ pens, brushes, fonts and color palettes used to draw loading views,
 * shared by callers through static getters. Most objects are built by static field initializers,
 * but the per-category palettes are filled lazily by InitPenBrush the first time
 * getBrushRectangle(ref InfosPourDessin) or getCouleurPourGridLegende runs, guarded by initOK. The
 * coloring mode held in ModeColoriage decides which palette both the fill of a drawn item and its
 * legend color come from, so the mode should be set before drawing to keep fill and legend
 * consistent. Pen, brush and font getters hand back the same shared instances to every caller, so
 * changing or disposing one affects all later drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EvnoTo
{
    /// <summary>
    /// Description résumée de PenBrush.
    /// </summary>
    class PenBrush
    {
        /// <summary>
        /// Size of each palette array except the CPL2 one; category ids are folded into it with
        /// modulo, so id 23 lands on entry 3.
        /// </summary>
        private const int N_NB_MAX_BRUSH = 20;
        /// <summary>
        /// The CPL2 palette holds 40 colors, but the brush and legend lookups in this class reduce
        /// ids modulo N_NB_MAX_BRUSH, so they reach only entries 0 to 19.
        /// </summary>
        private const int N_NB_MAX_BRUSH_CPL2 = 40;

        /// <summary>
        /// Set to 1 by the last statement of InitPenBrush; the two palette-reading getters test it
        /// and build the palettes on first use.
        /// </summary>
        private static int initOK = 0;

        private static Font fontAffichCode = new Font("Arial", 8);
        private static Font fontAffichInfosSimul = new Font("Arial", 8);
        private static Font fontAffichInfosSimulDepassement = new Font("Arial", 8, FontStyle.Bold);

		/// <summary>
		/// Current coloring mode, defaulting to 'd' (density ranks). The switches below recognise
		/// 'U', 'E', 'S', 'D', 'F', 'd' and 'T'; any other character falls to the default branch
		/// and yields a white fill and a white legend color.
		/// </summary>
		private static char	ModeColoriage='d';

		/// <summary>
		/// Thick 3-pixel outlines for a selected item and for a selection by expedition date;
		/// brushSelectDateExp fills with the same color as the date outline.
		/// </summary>
		private static Pen framePenSelect = new Pen(Color.FromArgb(60, 240, 240), 3);
        private static Pen framePenSelectDateExp = new Pen(Color.Chartreuse, 3);
        private static Brush brushSelectDateExp = new SolidBrush(Color.Chartreuse);

        /// <summary>
        /// Default 1-pixel outline and 2-pixel pallet outline, chosen between by getPenRectangle.
        /// </summary>
        private static Pen framePen = new Pen(Color.FromArgb(0, 0, 0), 1);
        private static Pen framePenPalette = new Pen(Color.FromArgb(0, 0, 0), 2);

        /// <summary>
        /// Packaging colors; several share RGB values with the fill brushes below, which are built
        /// from their own literal values rather than from these fields.
        /// </summary>
        private static Color colorEmballageBois = Color.FromArgb(150, 150, 0);
        private static Color colorEmballageCarton = Color.FromArgb(200, 180, 120);
        private static Color colorEmballageMetal = Color.FromArgb(140, 180, 160);
        private static Color colorEmballagePlastique = Color.FromArgb(240, 220, 0);
        private static Color colorEmballageUCM = Color.FromArgb(150, 150, 0);
        private static Color colorEmballageflagMultiUCM = Color.FromArgb(200, 180, 120);
        private static Color colorEmballageUM = Color.FromArgb(140, 180, 160);
        private static Color colorEmballageUC = Color.FromArgb(0, 150, 0);
        private static Color colorEmballageUCMultiPieces = Color.FromArgb(0, 240, 0);
        private static Color colorEmballageUCMultiHauteur = Color.FromArgb(240, 220, 0);
        private static Color colorEmballageRelicat = Color.FromArgb(240, 180, 80);
        private static Color colorEmballageUCDansUCM = Color.FromArgb(0, 0, 200);

        private static Brush brushFillBois = new SolidBrush(colorEmballageBois);
        private static Brush brushFillCarton = new SolidBrush(colorEmballageCarton);
        private static Brush brushFillMetal = new SolidBrush(colorEmballageMetal);
        private static Brush brushFillPlastique = new SolidBrush(colorEmballagePlastique);

        private static Brush brushBrushDefault = new SolidBrush(Color.Black);
        private static Brush brushPneuExt = new SolidBrush(Color.FromArgb(0, 0, 0));
        private static Brush brushPneuInt = new SolidBrush(Color.FromArgb(255, 255, 255));
        private static Brush brushAffichCode = new SolidBrush(Color.FromArgb(0, 0, 0));
        private static Brush brushAffichDepassement = new SolidBrush(Color.Red);

        private static Brush brushFrame = new SolidBrush(Color.FromArgb(0, 0, 0));

        private static Brush brushFillPlancherCamion = new SolidBrush(Color.FromArgb(240, 220, 240));
        private static Brush brushFillVuesDG = new SolidBrush(Color.FromArgb(255, 255, 255));
        private static Brush brushFillVuesCamionVide = new SolidBrush(Color.Green);
        private static Brush brushFillVuesCamionAnos = new SolidBrush(Color.Red);

        private static Brush brushFillCabine = new SolidBrush(Color.FromArgb(0, 0, 200));

        private static Brush brushFillEmballageUC = new SolidBrush(Color.FromArgb(0, 150, 0));
        private static Brush brushFillEmballageUCDessous = new SolidBrush(Color.FromArgb(0, 75, 0));
        private static Brush brushFillEmballageUCM = new SolidBrush(Color.FromArgb(150, 150, 0));
        private static Brush brushFillEmballageflagMultiUCM = new SolidBrush(Color.FromArgb(200, 180, 120));
        private static Brush brushFillEmballageUCDansUCM = new SolidBrush(Color.FromArgb(0, 0, 200));
        private static Brush brushFillEmballageMultiPieces = new SolidBrush(Color.FromArgb(0, 240, 0));
        private static Brush brushFillEmballageMultiHauteur = new SolidBrush(Color.FromArgb(240, 220, 0));
        private static Brush brushFillEmballageMultiPMCLP2 = new HatchBrush(HatchStyle.DarkDownwardDiagonal, Color.Red, Color.White);
        private static Brush brushFillEmballageNonCLP2 = new SolidBrush(Color.FromArgb(255, 255, 255));
        private static Brush brushFillPalette = new SolidBrush(Color.FromArgb(140, 180, 160));
        private static Brush brushFillRelicat = new SolidBrush(Color.FromArgb(240, 180, 80));
        /// <summary>
        /// Hatched fills mark items that are not in the foreground: pallets get a black-on-white
        /// hatch, every other item a hatch with a white foreground.
        /// </summary>
        private static Brush brushFillSecondPlan = new HatchBrush(HatchStyle.DarkDownwardDiagonal, Color.White);
        private static Brush brushFillPaletteSecondPlan = new HatchBrush(HatchStyle.DarkDownwardDiagonal, Color.Black,Color.White);

        /// <summary>
        /// Per-category color palettes; each is turned into the brush array of the same category,
        /// so a legend color and the fill for the same index match.
        /// </summary>
        private static Color[] couleurGare = new Color[N_NB_MAX_BRUSH];
        private static Color[] couleurDateDL = new Color[N_NB_MAX_BRUSH];
        private static Color[] couleurExpediteur = new Color[N_NB_MAX_BRUSH];
        private static Color[] couleurCPL2 = new Color[N_NB_MAX_BRUSH_CPL2];
        private static Color[] couleurDensite = new Color[N_NB_MAX_BRUSH];
        private static Color[] couleurTypePackaging = new Color[N_NB_MAX_BRUSH];

        /// <summary>
        /// These brush arrays start with null entries until InitPenBrush fills them; brushDensite
        /// only ever receives entries 0 to 7.
        /// </summary>
        private static Brush[] brushTypePackaging= new SolidBrush[N_NB_MAX_BRUSH];
        private static Brush[] brushGareExpedition = new SolidBrush[N_NB_MAX_BRUSH];
        private static Brush[] brushDateDL = new SolidBrush[N_NB_MAX_BRUSH];
        private static Brush[] brushExpediteur = new SolidBrush[N_NB_MAX_BRUSH];
        private static Brush[] brushCPL2 = new SolidBrush[N_NB_MAX_BRUSH_CPL2];
        private static Brush[] brushDensite = new SolidBrush[N_NB_MAX_BRUSH];
        
        private static Brush[] brushUCUM = new SolidBrush[N_NB_MAX_BRUSH];

		#region accesseurs

        /// <summary>
        /// A new mode takes effect on the next brush or legend request; brushes already handed out
        /// keep their colors.
        /// </summary>
        public static char modeColoriage
        {
			get {return ModeColoriage;}
			set {ModeColoriage=value;}
		}

		#endregion

        /// <summary>
        /// Fills every category palette and builds one SolidBrush per entry from it, then marks
        /// initialisation as done. It is called only from the two getters that read palettes, and
        /// only while initOK is not 1.
        /// </summary>
        private static void InitPenBrush()
        {
            couleurExpediteur[0] = Color.FromArgb(180, 10, 10);
            couleurExpediteur[1] = Color.FromArgb(240, 140, 40);
            couleurExpediteur[2] = Color.FromArgb(240, 200, 60);
            couleurExpediteur[3] = Color.FromArgb(0, 120, 0);
            couleurExpediteur[4] = Color.FromArgb(0, 100, 180);
            couleurExpediteur[5] = Color.FromArgb(240, 80, 60);
            couleurExpediteur[6] = Color.FromArgb(240, 180, 80);
            couleurExpediteur[7] = Color.FromArgb(240, 240, 100);

            couleurExpediteur[8] = Color.FromArgb(10, 210, 40);
            couleurExpediteur[9] = Color.FromArgb(240, 220, 240);
            couleurExpediteur[10] = Color.FromArgb(160, 70, 70);
            couleurExpediteur[11] = Color.FromArgb(240, 0, 0);
            couleurExpediteur[12] = Color.FromArgb(240, 180, 160);
            couleurExpediteur[13] = Color.FromArgb(0, 200, 0);
            couleurExpediteur[14] = Color.FromArgb(0, 150, 210);
            couleurExpediteur[15] = Color.FromArgb(200, 80, 60);
            couleurExpediteur[16] = Color.FromArgb(200, 180, 80);
            couleurExpediteur[17] = Color.FromArgb(200, 240, 100);
            couleurExpediteur[18] = Color.FromArgb(0, 150, 80);
            couleurExpediteur[19] = Color.FromArgb(230, 180, 180);


            // Each brush is built from the color at the same index, which is what lets
            // getCouleurPourGridLegende show the same color as the fill for a given id.
            for (int i = 0; i < N_NB_MAX_BRUSH; i++) brushExpediteur[i] = new SolidBrush(couleurExpediteur[i]);

            couleurDateDL[0] = Color.FromArgb(0, 0, 128);
            couleurDateDL[1] = Color.FromArgb(0, 0, 255);
            couleurDateDL[2] = Color.FromArgb(28, 134, 238);
            couleurDateDL[3] = Color.FromArgb(135, 206, 250);
            couleurDateDL[4] = Color.FromArgb(147, 112, 219);
            couleurDateDL[5] = Color.FromArgb(93, 71, 139);

            couleurDateDL[6] = Color.FromArgb(178, 58, 238);
            couleurDateDL[7] = Color.FromArgb(255, 0, 255);
            couleurDateDL[8] = Color.FromArgb(139, 99, 108);
            couleurDateDL[9] = Color.FromArgb(255, 165, 79);
            couleurDateDL[10] = Color.FromArgb(255, 255, 0);
            couleurDateDL[11] = Color.FromArgb(238, 230, 133);
            couleurDateDL[12] = Color.FromArgb(127, 255, 0);
            couleurDateDL[13] = Color.FromArgb(139, 69, 19);
            couleurDateDL[14] = Color.FromArgb(0, 100, 0);
            couleurDateDL[15] = Color.FromArgb(240, 220, 240);
            couleurDateDL[16] = Color.FromArgb(180, 100, 100);
            couleurDateDL[17] = Color.FromArgb(255, 69, 0);

            couleurDateDL[18] = Color.FromArgb(250, 128, 114);
            couleurDateDL[19] = Color.FromArgb(255, 165, 0);

            for (int i = 0; i < N_NB_MAX_BRUSH; i++) brushDateDL[i] = new SolidBrush(couleurDateDL[i]);

            couleurGare[0] = Color.FromArgb(0, 120, 220);
            couleurGare[1] = Color.FromArgb(0, 140, 60);
            couleurGare[2] = Color.FromArgb(180, 160, 80);
            couleurGare[3] = Color.FromArgb(240, 100, 80);
            couleurGare[4] = Color.FromArgb(240, 220, 0);
            couleurGare[5] = Color.FromArgb(10, 240, 240);

            couleurGare[6] = Color.FromArgb(240, 120, 0);
            couleurGare[7] = Color.FromArgb(240, 0, 0);
            couleurGare[8] = Color.FromArgb(240, 160, 160);
            couleurGare[9] = Color.FromArgb(100, 80, 40);
            couleurGare[10] = Color.FromArgb(180, 50, 50);
            couleurGare[11] = Color.FromArgb(240, 0, 0);
            couleurGare[12] = Color.FromArgb(240, 200, 200);
            couleurGare[13] = Color.FromArgb(0, 200, 0);
            couleurGare[14] = Color.FromArgb(0, 150, 210);
            couleurGare[15] = Color.FromArgb(200, 80, 60);
            couleurGare[16] = Color.FromArgb(200, 180, 80);
            couleurGare[17] = Color.FromArgb(200, 240, 100);
            couleurGare[18] = Color.FromArgb(0, 150, 80);
            couleurGare[19] = Color.FromArgb(230, 180, 180);


            for (int i = 0; i < N_NB_MAX_BRUSH; i++) brushGareExpedition[i] = new SolidBrush(couleurGare[i]);

            couleurDensite[0] = Color.FromArgb(0, 200, 240);
            couleurDensite[1] = Color.FromArgb(0, 100, 240);
            couleurDensite[2] = Color.FromArgb(0, 0, 200);
            couleurDensite[3] = Color.FromArgb(0, 120, 0);

            couleurDensite[4] = Color.FromArgb(240, 240, 0);
            couleurDensite[5] = Color.FromArgb(240, 160, 40);
            couleurDensite[6] = Color.FromArgb(240, 120, 0);
            couleurDensite[7] = Color.FromArgb(240, 0, 0);

            // Only eight density ranks exist, matching the 0 to 7 range returned by
            // calculRangDensite; entries 8 to 19 stay default colors with no brush.
            for (int i = 0; i < 8; i++) brushDensite[i] = new SolidBrush(couleurDensite[i]);

			// The first three packaging-type entries reuse the UC, UCM and multi-UCM packaging
			// colors declared above, so those types keep the same look in this mode.
			couleurTypePackaging[0] = colorEmballageUC;
			couleurTypePackaging[1] = colorEmballageUCM;
			couleurTypePackaging[2] = colorEmballageflagMultiUCM;
			couleurTypePackaging[3] = Color.FromArgb(135, 206, 250);
			couleurTypePackaging[4] = Color.FromArgb(147, 112, 219);
			couleurTypePackaging[5] = Color.FromArgb(93, 71, 139);
			couleurTypePackaging[6] = Color.FromArgb(178, 58, 238);
			couleurTypePackaging[7] = Color.FromArgb(255, 0, 255);
			couleurTypePackaging[8] = Color.FromArgb(139, 99, 108);
			couleurTypePackaging[9] = Color.FromArgb(255, 165, 79);
			couleurTypePackaging[10] = Color.FromArgb(255, 255, 0);
			couleurTypePackaging[11] = Color.FromArgb(238, 230, 133);
			couleurTypePackaging[12] = Color.FromArgb(127, 255, 0);
			couleurTypePackaging[13] = Color.FromArgb(139, 69, 19);
			couleurTypePackaging[14] = Color.FromArgb(0, 100, 0);
			couleurTypePackaging[15] = Color.FromArgb(240, 220, 240);
			couleurTypePackaging[16] = Color.FromArgb(180, 100, 100);
			couleurTypePackaging[17] = Color.FromArgb(255, 69, 0);
			couleurTypePackaging[18] = Color.FromArgb(250, 128, 114);
			couleurTypePackaging[19] = Color.FromArgb(255, 165, 0);

			for(int i=0; i<N_NB_MAX_BRUSH; i++)
			{
				brushTypePackaging[i] = new SolidBrush(couleurTypePackaging[i]);
			}
            
            couleurCPL2[0] = Color.FromArgb(180, 10, 10);
            couleurCPL2[1] = Color.FromArgb(240, 140, 40);
            couleurCPL2[2] = Color.FromArgb(240, 200, 60);
            couleurCPL2[3] = Color.FromArgb(0, 140, 0);
            couleurCPL2[4] = Color.FromArgb(0, 100, 180);
            couleurCPL2[5] = Color.FromArgb(240, 80, 60);
            couleurCPL2[6] = Color.FromArgb(240, 180, 80);
            couleurCPL2[7] = Color.FromArgb(240, 240, 100);

            couleurCPL2[8] = Color.FromArgb(0, 210, 90);
            couleurCPL2[9] = Color.FromArgb(200, 220, 240);
            couleurCPL2[10] = Color.FromArgb(255, 255, 255);
            couleurCPL2[11] = Color.FromArgb(160, 150, 60);
            couleurCPL2[12] = Color.FromArgb(30, 60, 230);
            couleurCPL2[13] = Color.FromArgb(240, 200, 200);
            couleurCPL2[14] = Color.FromArgb(0, 220, 0);
            couleurCPL2[15] = Color.FromArgb(0, 150, 210);
            couleurCPL2[16] = Color.FromArgb(220, 100, 80);
            couleurCPL2[17] = Color.FromArgb(200, 180, 80);
            couleurCPL2[18] = Color.FromArgb(200, 240, 100);
            couleurCPL2[19] = Color.FromArgb(0, 150, 80);

            couleurCPL2[20] = Color.FromArgb(210, 210, 210);
            couleurCPL2[21] = Color.FromArgb(160, 10, 10);
            couleurCPL2[22] = Color.FromArgb(30, 180, 30);
            couleurCPL2[23] = Color.FromArgb(0, 10, 180);
            couleurCPL2[24] = Color.FromArgb(0, 90, 0);
            couleurCPL2[25] = Color.FromArgb(0, 50, 90);
            couleurCPL2[26] = Color.FromArgb(150, 70, 70);
            couleurCPL2[27] = Color.FromArgb(120, 90, 40);
            couleurCPL2[28] = Color.FromArgb(140, 140, 60);
            couleurCPL2[29] = Color.FromArgb(20, 100, 45);
            couleurCPL2[30] = Color.FromArgb(120, 130, 130);
            couleurCPL2[31] = Color.FromArgb(180, 50, 50);
            couleurCPL2[32] = Color.FromArgb(110, 0, 0);
            couleurCPL2[33] = Color.FromArgb(120, 100, 100);
            couleurCPL2[34] = Color.FromArgb(0, 65, 0);
            couleurCPL2[35] = Color.FromArgb(0, 75, 105);
            couleurCPL2[36] = Color.FromArgb(100, 40, 30);
            couleurCPL2[37] = Color.FromArgb(100, 100, 40);
            couleurCPL2[38] = Color.FromArgb(90, 80, 40);
            couleurCPL2[39] = Color.FromArgb(0, 75, 40);
            
            for (int i = 0; i < N_NB_MAX_BRUSH_CPL2; i++) 
                brushCPL2[i] = new SolidBrush(couleurCPL2[i]);
            
            // Set last, so the flag only reads 1 once every palette and brush is in place.
            initOK = 1;
        }

        /// <summary>
        /// Maps a density value to one of eight ranks by the inclusive upper bounds 50, 100, 200,
        /// 300, 400, 600 and 1000. Example: 250 fails the tests for 50, 100 and 200 and passes the
        /// one for 300, giving rank 3; 1500 exceeds every bound and gives 7; zero or a negative
        /// value gives 0.
        /// </summary>
        private static int calculRangDensite(int i_densite)
        {
			if(i_densite<=50) return 0;
			else if(i_densite<=100) return 1;
			else if(i_densite<=200) return 2;
			else if(i_densite<=300) return 3;
			else if(i_densite<=400) return 4;
			else if(i_densite<=600) return 5;
			else if(i_densite<=1000) return 6;
			else return 7;
        }

		#region accesseurs
        public static Brush getBrushDefault()
        {
            return brushBrushDefault;
        }

        public static Brush getBrushRectangle()
        {
            return brushFillVuesDG;
        }

        /// <summary>
        /// Truck-level fill: null gives the plain white view fill, a name containing '*' gives the
        /// red fill, and every other case, empty truck or not, falls back to white.
        /// </summary>
        public static Brush getBrushRectangle(InfosCamion infosCamion)
        {
            if (infosCamion == null) return brushFillVuesDG;
            else if (infosCamion.nomCamion.Contains("*")) return brushFillVuesCamionAnos;
            else if (infosCamion.camionVide == true) return brushFillVuesDG;
            return brushFillVuesDG;
        }

        public static Brush getBrushFillCabine()
        {
            return brushFillCabine;
        }

        public static Brush getBrushPneuInt()
        {
            return brushPneuInt;
        }

        public static Brush getBrushPneuExt()
        {
            return brushPneuExt;
        }

        public static Pen getDefaultPen()
        {
            return framePen;
        }

        public static Pen getPenSelect()
        {
            return framePenSelect;
        }

        public static Pen getPenSelectDateExp()
        {
            return framePenSelectDateExp;
        }

        public static Brush getBrushSelectDateExp()
        {
            return brushSelectDateExp;
        }

        /// <summary>
        /// Chooses the fill for one drawn item in a fixed order: floor or cabin type first, then
        /// background state, and only then the palette of the current coloring mode.
        /// </summary>
        public static Brush getBrushRectangle(ref InfosPourDessin infos)
        {
            // Palettes are built here on first use because the switch below indexes the brush
            // arrays.
            if (initOK != 1) InitPenBrush();

            // Types 'A' and 'P' share the truck floor brush and 'i' takes the cabin brush,
            // whatever the mode or plane.
            if (infos.typeDessin == 'A') return brushFillPlancherCamion;
			else if (infos.typeDessin == 'P') return brushFillPlancherCamion;
            else if (infos.typeDessin == 'i') return brushFillCabine;

            // A flagPremierPlan of '0' marks a background item; it is hatched and the coloring
            // mode is ignored, with type 'M' taking the pallet hatch.
            if (infos.flagPremierPlan == '0')
            {
				if (infos.typeDessin == 'M') 
				{
                    return brushFillPaletteSecondPlan;
				}
				else
				{
					return brushFillSecondPlan;
				}
            }

            // Any lookup failure returns the white view fill instead of reaching the caller. With
            // the C# remainder a negative id stays negative, for example -3 % 20 is -3, so the
            // array access throws and is caught here.
            try
            {
                switch (ModeColoriage)
                {
                    case 'U':
                        // Ids wrap around the palette: idTypePackaging 21 gives 21 % 20 = 1, the
                        // UCM color.
                        return brushTypePackaging[infos.idTypePackaging % N_NB_MAX_BRUSH];
                    case 'E':
                        return brushGareExpedition[infos.idGareExpedition % N_NB_MAX_BRUSH];
                    case 'S':
                        // Destination and DL-date modes both draw from the CPL2 palette, so the
                        // same id yields the same color in either mode.
                        return brushCPL2[infos.idGareDestination % N_NB_MAX_BRUSH];
                    case 'D':
                        return brushCPL2[infos.idDateDL % N_NB_MAX_BRUSH];
                    case 'F':
                        return brushExpediteur[infos.idFournisseur % N_NB_MAX_BRUSH];
                    case 'd':
                        // Density mode needs no modulo because the rank is always 0 to 7, and all
                        // eight of those entries have brushes.
                        return brushDensite[calculRangDensite(infos.densite)];
                    case 'T':
                    default:
                        return brushFillVuesDG;
                }
            }
            catch (Exception) { return brushFillVuesDG; }
        }

        /// <summary>
        /// Pallets ('M') get the 2-pixel outline and every other type the 1-pixel one; unlike the
        /// fill, the outline does not depend on the coloring mode.
        /// </summary>
        public static Pen getPenRectangle(ref InfosPourDessin infos)
        {
            if (infos.typeDessin == 'M') return framePenPalette;
            else return framePen;
        }

        /// <summary>
        /// Replaces the shared font for every later caller of getFontAffichInfosSimul; the object
        /// passed in is stored as the shared font itself.
        /// </summary>
        public static void setFontAffichInfosSimul(Font oFontAffichInfosSimul)
        {
            fontAffichInfosSimul = oFontAffichInfosSimul;
        }

        public static Font getFontAffichInfosSimul()
        {
            return fontAffichInfosSimul;
        }

        /// <summary>
        /// Sets the font returned by getFontAffichInfosSimulDepassement, which starts as the bold
        /// Arial 8 declared above.
        /// </summary>
        public static void setFontAffichInfosSimulDepassement(Font oFontAffichInfosSimul)
        {
            fontAffichInfosSimulDepassement = oFontAffichInfosSimul;
        }

        public static Font getFontAffichInfosSimulDepassement()
        {
            return fontAffichInfosSimulDepassement;
        }

        /// <summary>
        /// Sets the font returned by getFontAffichCode, shared by every later caller.
        /// </summary>
        public static void setFontAffichCode(Font oFontAffichCode)
        {
            fontAffichCode = oFontAffichCode;
        }

        public static Font getFontAffichCode()
        {
            return fontAffichCode;
        }

        public static Brush getBrushAffichCode()
        {
            return brushAffichCode;
        }

        public static Brush getBrushAffichDepassement()
        {
            return brushAffichDepassement;
        }

        /// <summary>
        /// Returns the legend color for a category index in the current mode, reading the same
        /// palettes that getBrushRectangle turns into fills so legend swatches match item fills.
        /// </summary>
        public static Color getCouleurPourGridLegende(int indice)
        {
            // Palettes are filled on first use here too, so a legend can be drawn before any item.
            if (initOK != 1) InitPenBrush();

            switch (ModeColoriage)
            {
                case 'E':
                    // Wrapped like the brush lookup: index 25 shows the color of entry 5.
                    return couleurGare[indice%N_NB_MAX_BRUSH];
                case 'D':
                    // Like the brush lookup, the DL-date legend reads the CPL2 palette, not
                    // couleurDateDL.
                    return couleurCPL2[indice%N_NB_MAX_BRUSH];
                case 'S':
                    return couleurCPL2[indice%N_NB_MAX_BRUSH];
                case 'F':
                    return couleurExpediteur[indice%N_NB_MAX_BRUSH];
                case 'd':
                    // Density and packaging-type legends are not wrapped: an index of 20 or more,
                    // or a negative one, throws to the caller, and density indices 8 to 19 return
                    // the default empty color.
                    return couleurDensite[indice];
                case 'U':
                    return couleurTypePackaging[indice];
                // 'T' and unknown modes give white, matching the white fill getBrushRectangle
                // returns for those modes.
                case 'T':
                default:
                return Color.White;
            }
        }
		#endregion
    }
}
