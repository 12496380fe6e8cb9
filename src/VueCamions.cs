/*
 * Shows a form where the user picks a truck from a list fetched through LOADServices and sees its
 * load drawn as three stacked 2D views: right, top and left. The form supports pan, zoom, tooltips
 * and double-click detail dialogs. Selecting a truck in the list runs recalcul, which asks
 * LOADServices to compute the rectangle views and 3D cubes. chargerInfosCamion then fills the info
 * grid and decodes an "@"-separated drawing buffer into DessinVues2D, and each Paint lays out the
 * three view zones and draws them. The modeCode flag is shared state: while it is true, Paint,
 * recalcul and the legend combo handler return at once. A legend grid is filled from "@"-separated
 * lists chosen by PenBrush.modeColoriage, and an optional VueModeAffichage window is kept in step
 * with the selected truck.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvnoTo
{
    public class VueCamions : Form
    {
        /// <summary>
        /// Holds the "@"-separated truck list returned by GetListeCamionsCircuitTourneeDates in the
        /// constructor, which FillListBox then splits into listBoxCamions.
        /// </summary>
        private string s_listeCamionsPieces = "";
        /// <summary>
        /// Current truck, shared by the whole form. Its nomCamion is the key passed to every
        /// LOADServices call, and GetInfosCamion and the drawing decoder fill its dimensions,
        /// weights, xMax and centre of gravity.
        /// </summary>
        private InfosCamion infosCamionCourant = new InfosCamion();
        /// <summary>
        /// Pan offset in pixels, passed by ref to drawing and hit-testing. It starts 150 px right
        /// of butChoixCamion and level with its top, and left-button drags add to it.
        /// </summary>
        Point trans = new Point();
        /// <summary>
        /// Mouse position at the previous drag event, so each MouseMove adds only the movement
        /// since then to trans.
        /// </summary>
        Point initialMove = new Point();
        /// <summary>
        /// Combo labels. comboBoxLegendes_SelectedIndexChanged maps each exact text to a
        /// PenBrush.modeColoriage letter, so a changed label no longer matches its letter.
        /// </summary>
        private static string S_PACKAGING_TYPE = "Packaging type";
        private static string S_EXPEDITION_DOCK = "Supplier dock";
        private static string S_DESTINATION_DOCK = "Plant dock";
        private static string S_SUPPLIER = "Supplier";
        private static string S_CONSUMPTION_DATE = "Consumption date";
        private static string S_DENSITY = "Density";
        /// <summary>
        /// Text of the legend last chosen in the combo, read back from comboBoxLegendes.Text on
        /// every change.
        /// </summary>
        private static string modeAffichageCourant = S_DENSITY;

        /// <summary>
        /// Scale that fits the client height at construction: ClientRectangle.Height divided by
        /// AppConst.D_CLIENT_HEIGHT_STANDARD. Zoom reset and resize both start from it.
        /// </summary>
        private double echelleInit = 1.0;
        /// <summary>
        /// Current drawing scale. The zoom buttons multiply or divide it by 1.1, and the resize
        /// option sets it to echelleInit times longueurCamion / xMax.
        /// </summary>
        private double echelle = 1.0;
        /// <summary>
        /// Used both as the margin subtracted from the available width and as the minimum width and
        /// height below which the info grid is not fitted.
        /// </summary>
        private const int N_HAUTEUR_ZONE_STANDARD = 20;
        private const int N_OFFSET_LEFT_STRING = 3;
        private const int N_OFFSET_BOTTOM_STRING = 3;

        private ToolTip toolTip = new ToolTip();     
        /// <summary>
        /// Either AppConst.AFFICHE_CODE or AFFICHE_SANS_CODE, passed to DessinerCamion; it follows
        /// checkAffichCodes.
        /// </summary>
        private int mode_affiche_codes = AppConst.AFFICHE_CODE;
        private int profondeur = Globals.profondeurStandard;
        private int profondeurMultiple = Globals.profondeurStandard;
        /// <summary>
        /// Display-mode window. ActiverAffichage creates it on first use, and it lives until this
        /// form closes it in FormClosing.
        /// </summary>
        private VueModeAffichage modeAffichageDlg = null;

        private DessinVue2D DessinVues2D = new DessinVue2D();
        /// <summary>
        /// Reentrance guard. While it is true, Paint, recalcul and the legend combo handler return
        /// immediately, so recalcul and butSelectAffichage_Click hold it for the duration of their
        /// work.
        /// </summary>
        private bool modeCode = false;
        /// <summary>
        /// Set only at the end of a constructor that loaded the truck list. Until then
        /// VueCamions_Resize does nothing, and it stays false if the list load fails.
        /// </summary>
        private bool calculInitOK = false;
        /// <summary>
        /// 1 while the left button is held after a MouseDown on the form, 0 otherwise. MouseMove
        /// pans only at 1.
        /// </summary>
        private int modeDrag = 0;
        /// <summary>
        /// 1 when checkResize is checked; recalcul then rescales echelle from the newly loaded
        /// truck's xMax.
        /// </summary>
        private int modeResize = 0;
        /// <summary>
        /// Toggled between 0 and 1 by each right click. At 1, MouseMove hit-tests the views and
        /// Paint shows the hovered rectangle's tooltip.
        /// </summary>
        private int modeToolTip = 0;
        /// <summary>
        /// '1' when poidsTotalCamion exceeds poidsMaxAutorise, else '0'. It is recomputed on every
        /// truck load.
        /// </summary>
        private char DepassementPoids = '0';
        /// <summary>
        /// Rectangle last found under the cursor while tooltips are on. Its infos text is shown,
        /// anchored at its left edge and vertical centre.
        /// </summary>
        private DessinRectangle rectToolTip = new DessinRectangle();
        /// <summary>
        /// Base height in pixels of the top view. It is passed to CalculVuesRectangle and
        /// CalculCubes3D and is the unit for the proportional layout in DessinerCamion2D; the
        /// constructor sets it to 120.
        /// </summary>
        private int hauteurVueDessus = 0;
        private bool flagRectToolTipActif = false;
        /// <summary>
        /// Designer height of the info grid, captured once in the constructor as the height limit
        /// passed to FitSizeGridToContent.
        /// </summary>
        private int heigthMaxGridInfosCamion = 0;

        // information sur les densités
        int nbDensites = 8;

        // Legende affichage
        int nbPackagingType = 0;
        /// <summary>
        /// Legend lists, each an "@"-separated string paired with its count. updateLegendes refills
        /// them for the current truck and remplirGridAvecListe reads one of them.
        /// </summary>
        string listePackagingType = "";
        int nbGaresDestination = 0;
        string listeGaresDestination = "";
        int nbGaresExpedition = 0;
        string listeGaresExpedition = "";
        int nbFournisseurs = 0;
        string listeFournisseurs = "";
        string listeDatesConsommation = "";
        int nbDatesConsommation = 0;
        /// <summary>
        /// Fixed eight density bands built by calculLegendeDensite; its field count matches
        /// nbDensites.
        /// </summary>
        string listeDensites = "";

        /// <summary>
        /// Copy of PenBrush.modeColoriage taken when the form is built.
        /// </summary>
        char memoireModeColoriage = 'U';

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox listBoxCamions;
        private System.Windows.Forms.TextBox textCamion;
        private System.Windows.Forms.Button butVue3D;
        private System.Windows.Forms.Button butZoomMoins;
        private System.Windows.Forms.Button butZoomPlus;
        private System.Windows.Forms.DataGridView dataGridInfosCamion;
        private System.Windows.Forms.CheckBox checkResize;
        private System.Windows.Forms.Button butInfosCamion;
        private System.Windows.Forms.CheckBox checkAffichCodes;
        private System.Windows.Forms.GroupBox groupBoxAffichage;
        private System.Windows.Forms.Button butAide;
        private System.Windows.Forms.PictureBox pictureAide;
        private System.Windows.Forms.DataGridView dataGridLegende;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxLegendes;
        private System.Windows.Forms.Button butSelectAffichage;
        private System.Windows.Forms.PictureBox pictureLogoJalberex;
        private System.Windows.Forms.Button butChoixCamion;

        // constructeur
        public VueCamions(string Camion)
        {
            // Labels are replaced with localized text only after InitializeComponent has created
            // the controls they belong to.
            this.InitializeComponent();
            this.Text = Globals.version;
            butVue3D.Text = Globals.getLibelle("ID_LIB_VUE_3D");
            butZoomMoins.Text = Globals.getLibelle("ID_LIB_ZOOM_MOINS");
            butZoomPlus.Text = Globals.getLibelle("ID_LIB_ZOOM_PLUS");
            checkResize.Text = Globals.getLibelle("ID_LIB_RESIZE");
            butInfosCamion.Text = Globals.getLibelle("ID_LIB_INFOS_CAMION");
            checkAffichCodes.Text = Globals.getLibelle("ID_LIB_AFFICHER_CODES");
            butSelectAffichage.Text = Globals.getLibelle("ID_LIB_SELECTION_AFFICHAGE");
            butAide.Text = Globals.getLibelle("ID_LIB_AIDE");

            infosCamionCourant.nomCamion = Camion;

            // The initial pan places the drawing to the right of the selection controls rather
            // than under them.
            trans.X = (butChoixCamion.Right + 150);
            trans.Y = butChoixCamion.Top;
            // Captured before any fit resizes the grid, so later fits always use the designer
            // height.
            heigthMaxGridInfosCamion = dataGridInfosCamion.Height;

            memoireModeColoriage = PenBrush.modeColoriage;

            // grid legende
            dataGridLegende.ColumnHeadersVisible = false;
            dataGridLegende.RowHeadersVisible = false;
            // The legend uses an 8-point font. Column 0 is a 50-pixel colour swatch and column 1
            // holds text that sizes to its contents.
            Font CarteFont = new Font(dataGridLegende.Font.Name, 8);
            dataGridLegende.Font = CarteFont;
            dataGridLegende.ColumnCount = 2;
            dataGridLegende.Columns[0].Width = 50;
            dataGridLegende.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            // Density labels do not depend on the truck, so they are built once here rather than
            // in updateLegendes.
            calculLegendeDensite();
            // grid legende fin

            hauteurVueDessus = 120;
            // Example: a client height equal to AppConst.D_CLIENT_HEIGHT_STANDARD gives
            // echelleInit 1.0, and half that height gives 0.5.
            echelleInit = (1.0*this.ClientRectangle.Height) / AppConst.D_CLIENT_HEIGHT_STANDARD;
            echelle = echelleInit;

            this.checkAffichCodes.CheckState = CheckState.Checked;
           
            modeCode = true;
            modeCode = false;

            // charge la liste des camions
            int nbCamions = 0;

            // Each filter is "*" and "@" is the separator. Any result other than 1 shows a message
            // and returns, leaving the list empty, the legend combo unfilled and calculInitOK
            // false.
            int nOK = LOADServices.GetListeCamionsCircuitTourneeDates("*", "*", "*", "*", "*", "*", "*", "@", ref s_listeCamionsPieces, ref nbCamions);
            if (nOK != 1)
            {
                MessageBox.Show("Probleme GetListeCamionsCircuitTourneeDates");
                return;
            }

            // charge la listBox avec les camions
            ClassUtils.FillListBox(ref listBoxCamions, "@", ref s_listeCamionsPieces);

            // met le camion passé par paramètre, ou le premier s'il n'est pas dans la liste
            // provoque le tracé des rectangles
            int indexCamion = Math.Max(0, listBoxCamions.Items.IndexOf(Camion));
            // Setting SelectedIndex raises SelectedValueChanged, which loads and draws the truck.
            // IndexOf gives -1 for a name not in the list, so Math.Max falls back to the first
            // truck.
            listBoxCamions.SelectedIndex = indexCamion;

            listBoxCamions.SelectedIndex = indexCamion;
            // Runs after the truck is loaded. Filling the combo here triggers its
            // SelectedIndexChanged, which sets the colouring mode and redraws the legend.
            InitInfosAffichage();
            this.Invalidate();
            calculInitOK = true;
        }

        /// <summary>
        /// Lays out the three views stacked down the client area from its top-left corner, in the
        /// order right, top, left. A gap of one twelfth of the client height separates each view.
        /// It then asks DessinVues2D to draw them with the current pan, scale and code mode. The
        /// widths keep the truck's proportions relative to hauteurVueDessus.
        /// </summary>
        private void DessinerCamion2D(System.Windows.Forms.PaintEventArgs e)
        {
            DessinVues2D.setInfosCamion(infosCamionCourant);
            Rectangle rect = this.ClientRectangle;
            // Integer math, multiplying before dividing. Example: hauteurVueDessus 120 with length
            // 13600 and width 2400 gives 120*13600/2400 = 680 px, and height 2700 gives 135 px,
            // before echelle. A width of 0 throws here, and Paint's empty catch absorbs it.
            int largeurVueDessus = hauteurVueDessus * infosCamionCourant.longueurCamion / (infosCamionCourant.largeurCamion);
            int hauteurVueGaucheDroite = hauteurVueDessus * infosCamionCourant.hauteurCamion / (infosCamionCourant.largeurCamion);

            DessinVues2D.vueDeDroite.hauteurCamion = infosCamionCourant.hauteurCamion;
            DessinVues2D.vueDeDessus.hauteurCamion = infosCamionCourant.hauteurCamion;
            DessinVues2D.vueDeGauche.hauteurCamion = infosCamionCourant.hauteurCamion;

            // The right view's box is the scaled length by the scaled side height, starting at the
            // client origin.
            DessinVues2D.vueDeDroite.SetZoneDessin(rect.Left, rect.Top, rect.Left + (int)(largeurVueDessus * echelle), rect.Top + (int)(hauteurVueGaucheDroite * echelle));
            // The top view reuses the right view's right edge so both views share a width, and it
            // starts one gap below the right view.
            DessinVues2D.vueDeDessus.SetZoneDessin(rect.Left, DessinVues2D.vueDeDroite.Bottom + rect.Height/12, DessinVues2D.vueDeDroite.Right, DessinVues2D.vueDeDroite.Bottom + (int)(rect.Height/12 + hauteurVueDessus*echelle));
            // The left view sits one gap below the top view with the same width and the side
            // height.
            DessinVues2D.vueDeGauche.SetZoneDessin(rect.Left, DessinVues2D.vueDeDessus.Bottom + rect.Height/12, DessinVues2D.vueDeDroite.Right, DessinVues2D.vueDeDessus.Bottom + (int)(rect.Height/12 + hauteurVueGaucheDroite * echelle));

            DessinVues2D.DessinerCamion(ref trans, echelle, mode_affiche_codes, e);
        }

        /// <summary>
        /// Returns without drawing while modeCode is set. Otherwise it draws and then shows or
        /// hides the tooltip. Any exception during drawing or tooltip display is swallowed, so the
        /// frame is simply left incomplete.
        /// </summary>
        private void VueCamions_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (modeCode)
                return;

            try
            {
                DessinerCamion2D(e);

                if (modeToolTip == 1)
                {
                    // The tooltip appears at the hovered rectangle's left edge, halfway between
                    // its top and bottom.
                    if (flagRectToolTipActif)
                        toolTip.Show(rectToolTip.infosAffichage.infos, this, new Point(rectToolTip.Left, (rectToolTip.Top + rectToolTip.Bottom) / 2));
                    else
                        toolTip.Hide(this);
                }
                else
                    toolTip.Hide(this);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reloads the current truck from LOADServices in order: base info, the weight overrun
        /// flag, rectangle views, 3D cubes, then the grid and drawing through chargerInfosCamion.
        /// It then rescales if resize is on and repaints. modeCode is held true so paints skip
        /// meanwhile, and each early return resets it first.
        /// </summary>
        public void recalcul()
        {
            if (modeCode)
                return;

            modeCode = true;
            listBoxCamions.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;

            Cursor.Current = Cursors.Default;
            listBoxCamions.Enabled = true;
            listBoxCamions.Focus();


            // charge les infos camion
            int nOK = LOADServices.GetInfosCamion(infosCamionCourant.nomCamion, ref infosCamionCourant);
            if (nOK != 1)
            {
                modeCode = false;
                MessageBox.Show("Probleme GetInfosCamion");
                ClearAffichage();
                this.Invalidate();
                return;
            }

            // Example: a total of 12000 against a maximum of 11000 sets '1', and equal values
            // leave '0'.
            DepassementPoids = '0';
            if (infosCamionCourant.poidsTotalCamion > infosCamionCourant.poidsMaxAutorise)
            {
                modeCode = false;
                DepassementPoids = '1';
            }

            // ensuite on fait appel aux rectangles avec hauteur en paramètre
            nOK = LOADServices.CalculVuesRectangle(infosCamionCourant.nomCamion, hauteurVueDessus);
            if (nOK != 1)
            {
                modeCode = false;
                MessageBox.Show("Probleme CalculVuesRectangle");
                return;
            }

            nOK = LOADServices.CalculCubes3D(infosCamionCourant.nomCamion, hauteurVueDessus);
            if (nOK != 1)
            {
                modeCode = false;
                MessageBox.Show("Probleme CalculCubes3D");
                return;
            }

            chargerInfosCamion();

            // redimensionne si besoin
            if (modeResize == 1)
            {
                // Example: echelleInit 1.0, length 13600 and xMax 17000 give echelle 0.8, so the
                // whole extent fits. When xMax does not exceed the length, echelleInit is kept.
                if (infosCamionCourant.longueurCamion >= infosCamionCourant.xMax)
                    echelle = echelleInit;
                else
                    echelle = echelleInit * infosCamionCourant.longueurCamion / infosCamionCourant.xMax;
            }

            modeCode = false;
            this.Invalidate();
            return;
        }

        // efface l'affichage du camion
        private void ResetInfosDessin2D(ref DessinVue2D DessinVues2D)
        {
            // Empties every view so nothing from the previous truck is drawn or hit-tested.
            DessinVues2D.Reset();
        }

        private void ResetGrids()
        {
            // Shrinks the info grid to a single empty cell.
            dataGridInfosCamion.ColumnCount = 1;
            dataGridInfosCamion.RowCount = 1;
            dataGridInfosCamion.Rows[0].Cells[0].Value = "";
        }


        #region Chargement des infos camion (dessin + infos douane)
        /// <summary>
        /// Walks an "@"-separated buffer in a fixed order: status, length, width, height, xMax,
        /// then the centre of gravity x, y and z. For the right, left and top views in turn it
        /// reads a count followed by that many rectangle fields, each split on "#" by AddRectangle.
        /// nIndexDebut moves to the end of each field read. A missing field shows a message and
        /// returns with whatever was decoded so far. Int32.Parse errors propagate to
        /// chargerInfosCamion's catch.
        /// </summary>
        private void DecoderInfosDessinCamion(ref string bufferDessin, ref InfosCamion infosCamion, ref DessinVue2D DessinVues2D)
        {
            // buffer temporaire pour stocker le resultat du décodage
            string sTemp = "";

            // index de début de traitement et de fin de traitement pour le buffer en cours dans le parcours
            int nIndexDebut = 0;
            // End of the field just read, as returned by GetNextChampByRef; it becomes the start
            // of the next read.
            int nIndexFin = 0;

            // resultat de la recherche de delimiteur @ ou #
            int nOK;

            // définit le rectangle à 0, 0, 0, 0        
            ResetInfosDessin2D(ref DessinVues2D);

            infosCamion.camionVide = false;
            // An empty buffer marks the truck not OK and leaves the views reset.
            if (bufferDessin.Length <= 0)
            {
                infosCamion.camionOK = false;
                return;
            }

            // ok ou #nok
            nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
            if (nOK != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            nIndexDebut = nIndexFin;
            // Any value other than AppConst.S_CAMION_OK marks the truck not OK, but decoding still
            // continues.
            if (sTemp == AppConst.S_CAMION_OK)
                infosCamion.camionOK = true;
            else
                infosCamion.camionOK = false;
            
            // longueur camion
            nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
            if (nOK != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            nIndexDebut = nIndexFin;
            infosCamion.longueurCamion = Int32.Parse(sTemp);

            // largeur camion
            nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
            if (nOK != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            nIndexDebut = nIndexFin;
            infosCamion.largeurCamion = Int32.Parse(sTemp);

            // hauteur camion
            nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
            if (nOK != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            nIndexDebut = nIndexFin;
            infosCamion.hauteurCamion = Int32.Parse(sTemp);

            //XMax DBL
            nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
            if (nOK != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            nIndexDebut = nIndexFin;
            // xMax is a double parsed by ClassUtils.doubleParse, unlike the integer dimension and
            // gravity fields.
            infosCamion.xMax = ClassUtils.doubleParse(sTemp);

            // xCentreDeGravite
            nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
            if (nOK != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            nIndexDebut = nIndexFin;
            infosCamion.xCentreDeGravite = Int32.Parse(sTemp);

            // yCentreDeGravite
            nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
            if (nOK != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            nIndexDebut = nIndexFin;
            infosCamion.yCentreDeGravite = Int32.Parse(sTemp);

            // zCentreDeGravite
            nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
            if (nOK != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            nIndexDebut = nIndexFin;
            infosCamion.zCentreDeGravite = Int32.Parse(sTemp);


            // récupère le nombre de rectangles à récupérer pour le dessin de droite
            nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
            if (nOK != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            nIndexDebut = nIndexFin;
            // This count sets how many following fields belong to the right view. A wrong count
            // shifts every field after it.
            DessinVues2D.vueDeDroite.nbRect = Int32.Parse(sTemp);

            // suivant le nombre de rectangles on récupère la string
            for (int i = 0; i < DessinVues2D.vueDeDroite.nbRect; i++)
            {
                nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
                if (nOK != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }
                nIndexDebut = nIndexFin;
                try
                {
                    DessinVues2D.vueDeDroite.AddRectangle(ref sTemp, "#");
                }
                catch
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }
            }

            // dessin de gauche
            nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
            if (nOK != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            nIndexDebut = nIndexFin;
            // Count of left-view rectangle fields that follow.
            DessinVues2D.vueDeGauche.nbRect = Int32.Parse(sTemp);

            // suivant le nombre de rectangles on récupère la string Idem avec le dessin de gauche
            for (int i = 0; i < DessinVues2D.vueDeGauche.nbRect; i++)
            {
                nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
                if (nOK != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }
                nIndexDebut = nIndexFin;
                try
                {
                    DessinVues2D.vueDeGauche.AddRectangle(ref sTemp, "#");
                }
                catch
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }
            }

            // dessin de dessus
            nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
            if (nOK != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            nIndexDebut = nIndexFin;
            // Count of top-view rectangle fields that follow; these are the last fields read.
            DessinVues2D.vueDeDessus.nbRect = Int32.Parse(sTemp);

            // suivant le nombre de rectangles on récupère la string Idem avec le dessin de dessus
            for (int i = 0; i < DessinVues2D.vueDeDessus.nbRect; i++)
            {
                nOK = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", nIndexDebut, out sTemp, out nIndexFin);
                if (nOK != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }
                nIndexDebut = nIndexFin;
                try
                {
                    DessinVues2D.vueDeDessus.AddRectangle(ref sTemp, "#");
                }
                catch
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }
            }

            // Every top-view rectangle is marked as a pile. On double-click this opens
            // VueInfosPile instead of the piece dialog.
            foreach (DessinRectangle c in DessinVues2D.vueDeDessus.listeRectangles)
            {
                c.infosDessin.estPile = true;
            }

            // The centre of gravity is copied into the drawing object as well as the truck info.
            DessinVues2D.xCentreDeGravite = infosCamion.xCentreDeGravite;
            DessinVues2D.yCentreDeGravite = infosCamion.yCentreDeGravite;
            DessinVues2D.zCentreDeGravite = infosCamion.zCentreDeGravite;

            // A truck counts as empty when its top view has no rectangles, even if the side views
            // have some.
            if (DessinVues2D.vueDeDessus.listeRectangles.Count <= 0)
                infosCamion.camionVide = true;
            else
                infosCamion.camionVide = false;
        }

        /// <summary>
        /// Fetches a clip-format buffer with its row and column counts. ClassUtils.SetClipGrid
        /// fills the grid, the first row is frozen, and columns are sized to content. The grid is
        /// then fitted into the width right of its left edge and within its original height.
        /// </summary>
        private void AfficherGrilleInfosCamion()
        {
            string sBuffer;
            int nbRow;
            int nbColumns;
            int nOK;

            nOK = LOADServices.GetClipInfosCamion(infosCamionCourant.nomCamion, out nbRow, out nbColumns, out sBuffer);
            if (nOK != 1)
            {
                MessageBox.Show("Probleme GetClipInfosCamion");
                return;
            }

            // remplissage d'une grid avec les données 
            dataGridInfosCamion.Rows.Clear();
            // Column and row counts are set before SetClipGrid so the buffer has cells to fill.
            dataGridInfosCamion.ColumnCount = nbColumns;
            dataGridInfosCamion.RowCount = nbRow;
            dataGridInfosCamion.ColumnHeadersVisible = false;
            dataGridInfosCamion.RowHeadersVisible = false;
            dataGridInfosCamion.ReadOnly = true;
            ClassUtils.SetClipGrid(ref dataGridInfosCamion, ref sBuffer);
            // Row 0 stays in view while the rest scrolls.
            dataGridInfosCamion.Rows[0].Frozen = true;

            dataGridInfosCamion.AutoResizeColumns();

            dataGridInfosCamion.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            DataGridViewCellStyle currentColumnStyle = new DataGridViewCellStyle(dataGridInfosCamion.DefaultCellStyle);

            // on calcule l'espace possible avant de déborder sur la fenetre générale en largeur
            int nLongueurDispo = this.Width - dataGridInfosCamion.Left - N_HAUTEUR_ZONE_STANDARD;

            if ((nLongueurDispo >= N_HAUTEUR_ZONE_STANDARD) && (heigthMaxGridInfosCamion >= N_HAUTEUR_ZONE_STANDARD))
                ClassUtils.FitSizeGridToContent(ref dataGridInfosCamion, nLongueurDispo, heigthMaxGridInfosCamion);

            // désélectionne par défaut
            dataGridInfosCamion.CurrentCell = null;
            dataGridInfosCamion.ClearSelection();
            dataGridInfosCamion.Refresh();
        }

        /// <summary>
        /// Refreshes the info grid first. It then fetches the drawing buffer with "@" as the field
        /// separator and "#" as the record separator, capped at AppConst.TAILLE_MAX_BUFFER. Finally
        /// it decodes the buffer into DessinVues2D and enables or disables the 3D button from xMax.
        /// </summary>
        private void chargerInfosCamion()
        {
            // @ delimiteur de champs
            // # signe la fin d'un enregistrement 
            // taille maxi en local de buffer douane
            int nMaxBufferDouane = AppConst.TAILLE_MAX_BUFFER;

            // buffers locaux
            string sBufferInfosDessin = "";
            char cDepassementCamion = '0';

            // erreur
            int nOK;

            // met à jour la grille des infos camions
            AfficherGrilleInfosCamion();

            // informations de dessin
            nOK = LOADServices.GetInfosDessin(infosCamionCourant.nomCamion, "@", "#", nMaxBufferDouane, out sBufferInfosDessin, out cDepassementCamion);
            if (nOK != 1)
            {
                MessageBox.Show("Probleme GetInfosDessin");
                return;
            }

            // A flag value of '1' means the truck is too large to draw; the decode is skipped and
            // the previous truck's drawing is cleared.
            if (cDepassementCamion == '1')
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_CAMION_TROP_GRAND"));
                ResetInfosDessin2D(ref DessinVues2D);
                return;
            }

            // decodage des infos de dessin dans structure
            // la grid nbColumns ne prenant pas compte des retours de chariot, on calcule le buffer
            // dans un string avec un @ pour les champs et un # pour indiquer les retours de chariot
            try
            {
                // Decoding exceptions, such as a non-numeric field, are reported here. Views
                // decoded before the failure stay in place.
                DecoderInfosDessinCamion(ref sBufferInfosDessin, ref infosCamionCourant, ref DessinVues2D);
            }
            catch (Exception)
            {
                MessageBox.Show("Probleme decodage InfosDessinCamion");
            }

            // The 3D view is offered only when xMax is positive and below three times the truck
            // length. Example: a length of 13600 allows xMax up to 40799.
            if (infosCamionCourant.xMax <= 0)
            {
                this.butVue3D.Enabled = false;
                return;
            }

            if (infosCamionCourant.xMax >= (3 * infosCamionCourant.longueurCamion))
            {
                this.butVue3D.Enabled = false;
                return;
            }
            else
                this.butVue3D.Enabled = true;
        }
       
        private void ClearAffichage()
        {
            // Clears both the drawing and the grid. Callers must invalidate to repaint.
            ResetInfosDessin2D(ref DessinVues2D);
            ResetGrids();
        }

        #endregion

        /// <summary>
        /// Sets the current truck and marks it as selected in LOADServices. It then loads its info
        /// and weight flag and runs the rectangle and cube calculations, without filling the grid,
        /// decoding the drawing or repainting on success. An empty name clears the display and
        /// disables the 3D and info buttons.
        /// </summary>
        private void selectionnerCamionCourant(string nomCamion)
        {
            infosCamionCourant.nomCamion = nomCamion;
            if (infosCamionCourant.nomCamion == "")
            {
                ClearAffichage();
                this.butVue3D.Enabled = false;
                this.butInfosCamion.Enabled = false;
                this.Invalidate();
                return;
            }
            
            // definit le camion comme camion preferentiel
            int nOK = LOADServices.SelectionnerCamionCourant(infosCamionCourant.nomCamion);
            if (nOK != 1)
            {
                MessageBox.Show("Probleme SelectionnerCamionCourant");
                this.Invalidate();
                return;
            }

            // charge les infos camion
            nOK = LOADServices.GetInfosCamion(infosCamionCourant.nomCamion, ref infosCamionCourant);
            if (nOK != 1)
            {
                modeCode = false;
                MessageBox.Show("Probleme GetInfosCamion");
                ClearAffichage();
                this.Invalidate();
                return;
            }

            DepassementPoids = '0';
            if (infosCamionCourant.poidsTotalCamion > infosCamionCourant.poidsMaxAutorise)
            {
                modeCode = false;
                DepassementPoids = '1';
            }

            // ensuite on fait appel aux rectangles avec hauteur en paramètre
            nOK = LOADServices.CalculVuesRectangle(infosCamionCourant.nomCamion, hauteurVueDessus);
            if (nOK != 1)
            {
                modeCode = false;
                MessageBox.Show("Probleme CalculVuesRectangle");
                return;
            }

            nOK = LOADServices.CalculCubes3D(infosCamionCourant.nomCamion, hauteurVueDessus);
            if (nOK != 1)
            {
                modeCode = false;
                MessageBox.Show("Probleme CalculCubes3D");
                return;
            }
        }

        /// <summary>
        /// Main path for loading a truck. It copies the selection into textCamion and clears
        /// everything on an empty name. Otherwise it marks the truck selected in LOADServices, runs
        /// recalcul to load and draw it, refreshes the legend lists and pushes the truck to the
        /// display-mode window if one exists.
        /// </summary>
        private void listBoxCamions_SelectedValueChanged(object sender, EventArgs e)
        {
            //recover camion name
            infosCamionCourant.nomCamion = listBoxCamions.Text;
            textCamion.Text = infosCamionCourant.nomCamion;

            // ListBox.Text is empty when nothing is selected.
            if (infosCamionCourant.nomCamion == "")
            {
                ClearAffichage();
                this.butVue3D.Enabled = false;
                this.butInfosCamion.Enabled = false;
                this.Invalidate();
                return;
            }

            else
            {
                // Buttons disabled by an earlier empty selection come back on. chargerInfosCamion
                // may disable the 3D button again.
                butVue3D.Enabled = true;
                this.butInfosCamion.Enabled = true;
            }

            // definit le camion comme camion preferentiel
            int nOK = LOADServices.SelectionnerCamionCourant(infosCamionCourant.nomCamion);
            if (nOK != 1)
            {
                MessageBox.Show("Probleme SelectionnerCamionCourant");
                this.Invalidate();
                return;
            }

            // l'appel au recalcul provoque le tracé des rectangles
            this.recalcul();

            // Legends are refreshed after recalcul so they describe the truck just loaded.
            updateLegendes();

            if (modeAffichageDlg != null)
            {
                // change le camion à afficher dans l'affichage mode
                modeAffichageDlg.camion = infosCamionCourant.nomCamion;
                modeAffichageDlg.updateLegendes();
            }
        }

        private void butRecalcul_Click(object sender, EventArgs e)
        {
            recalcul();
        }

        private void SelectionnerRectangle(Point point)
        {
            // Hit-tests with the same pan and scale used for drawing, so the click maps onto the
            // drawn rectangles.
            DessinVues2D.SelectionnerRectangle(point, ref trans, echelle);
        }

        /// <summary>
        /// Minimizes the display-mode window while the modal 3D dialog is open. After the dialog
        /// closes and is disposed, that window is asked to refresh its mode.
        /// </summary>
        private void butVue3D_Click(object sender, EventArgs e)
        {
            // minimise les fenetres 
            if (modeAffichageDlg != null)
                modeAffichageDlg.WindowState = FormWindowState.Minimized;

            Vue3D v = new Vue3D(infosCamionCourant.nomCamion);
            v.ShowDialog();
            v.Dispose();

            // met à jour le mode d'affichage si besoin
            if (modeAffichageDlg != null)
                modeAffichageDlg.updateModeAffichage();
        }

        /// <summary>
        /// The left button starts a drag from this point and selects the rectangle under it. The
        /// right button stops any drag and toggles tooltip mode, and the active flag is cleared
        /// when leaving that mode. The form is repainted in every case.
        /// </summary>
        private void VueCamions_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                initialMove.X = e.X;
                initialMove.Y = e.Y;
                modeDrag = 1;
                SelectionnerRectangle(new Point(e.X, e.Y));
            }

            if (e.Button == MouseButtons.Right)
            {
                modeDrag = 0;

                if (modeToolTip == 1)
                {
                    modeToolTip = 0;
                    flagRectToolTipActif = false;
                }
                else
                    modeToolTip = 1;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Pans by the movement since the last event. Example: previous (100, 50) and current (110,
        /// 45) move trans by (+10, -5). In tooltip mode it also hit-tests the cursor and repaints
        /// so Paint can move or hide the tooltip.
        /// </summary>
        private void VueCamions_MouseMove(object sender, MouseEventArgs e)
        {
            DessinRectangle rect = new DessinRectangle();

            if (modeDrag == 1)
            {
                trans.X += e.X - initialMove.X;
                trans.Y += e.Y - initialMove.Y;
                initialMove.X = e.X;
                initialMove.Y = e.Y;
                this.Invalidate();
            }

            if (modeToolTip == 1)
            {
                if (DessinVues2D.GetRectangleFromPoint(new Point(e.X, e.Y), ref trans, echelle, out rect))
                {
                    rectToolTip = rect;
                    flagRectToolTipActif = true;
                }
                else
                    flagRectToolTipActif = false;

                this.Invalidate();
            }
        }

        private void VueCamions_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends the drag.
            modeDrag = 0;
        }

        /// <summary>
        /// Ignored until the constructor has finished. Minimizing this form also minimizes the
        /// display-mode window. Otherwise the info grid is refitted to the new width and the
        /// drawing repainted.
        /// </summary>
        private void VueCamions_Resize(object sender, EventArgs e)
        {
            if (!calculInitOK)
                return;

            if (this.WindowState == FormWindowState.Minimized)
            {
                if (modeAffichageDlg != null)
                    modeAffichageDlg.WindowState = FormWindowState.Minimized;

                return;
            }

            // on recalcule la longueur disponible
            int nLongueurDispo = this.Width - dataGridInfosCamion.Left - N_HAUTEUR_ZONE_STANDARD;
            if ((nLongueurDispo >= N_HAUTEUR_ZONE_STANDARD) && (heigthMaxGridInfosCamion >= N_HAUTEUR_ZONE_STANDARD))
                ClassUtils.FitSizeGridToContent(ref dataGridInfosCamion, nLongueurDispo, heigthMaxGridInfosCamion);

            this.Invalidate();
        }
        
        private void butZoomPlus_Click(object sender, EventArgs e)
        {
            // Each click scales by 1.1: 1.0 becomes 1.1, then 1.21. One zoom-out divides by the
            // same factor, restoring the previous value up to rounding.
            echelle *= 1.1;
            this.Invalidate();
        }

        private void butZoomMoins_Click(object sender, EventArgs e)
        {
            echelle /= 1.1;
            this.Invalidate();
        }
        
        private void butChoixCamion_Click(object sender, EventArgs e)
        {
            // Only a name that exactly matches a list entry is selected, and the change goes
            // through SelectedValueChanged, which sets nomCamion; an unknown name changes nothing.
            int n = listBoxCamions.Items.IndexOf(this.textCamion.Text);
            if (n >= 0)
                listBoxCamions.SelectedIndex = n;
        }

        // indique s'il faut redimensionner le camion affiché en fonction de la grande
        // rue simulée apres l'appel du listboxselectionchange
        private void checkResize_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked restores echelleInit. Checked fits the current truck's length against
            // xMax, as recalcul does for later trucks.
            if (checkResize.CheckState == System.Windows.Forms.CheckState.Unchecked)
                modeResize = 0;
            else
            {
                modeResize = 1;
                if (infosCamionCourant.longueurCamion >= infosCamionCourant.xMax)
                    echelle = echelleInit;
                else
                    echelle = echelleInit * infosCamionCourant.longueurCamion / infosCamionCourant.xMax;
            }

            if (modeResize == 1)
            {
                if (infosCamionCourant.longueurCamion >= infosCamionCourant.xMax)
                    echelle = echelleInit;
                else
                    echelle = echelleInit * infosCamionCourant.longueurCamion / infosCamionCourant.xMax;
            }
            else
                echelle = echelleInit;

            this.Invalidate();
        }

        private void butInfosCamion_Click(object sender, EventArgs e)
        {
            // Opens the content dialog for the current truck modally and disposes it once it
            // closes.
            VueContenuCamion v = new VueContenuCamion(infosCamionCourant.nomCamion);
            v.ShowDialog();
            v.Dispose();
        }

        private void checkAffichCodes_CheckedChanged(object sender, EventArgs e)
        {
            // Only Unchecked hides codes; any other state shows them.
            if (checkAffichCodes.CheckState == System.Windows.Forms.CheckState.Unchecked)
                mode_affiche_codes = AppConst.AFFICHE_SANS_CODE;
            else
                mode_affiche_codes = AppConst.AFFICHE_CODE;

            this.Invalidate();
        }

        /// <summary>
        /// Opens a detail dialog for the rectangle under a double-click. Top-view piles open
        /// VueInfosPile, other rectangles open VueInfosUCUCM with '1', and an idVue of -1 shows an
        /// error. A double-click on empty space does nothing.
        /// </summary>
        private void VueCamions_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DessinRectangle rect = new DessinRectangle();

            // Stops any drag started by the first click of the double-click.
            modeDrag = 0;

            if (DessinVues2D.GetRectangleFromPoint(new Point(e.X, e.Y), ref trans, echelle, out rect))
            {
                if (rect.infosDessin.idVue == -1)
                {
                    MessageBox.Show("Erreur");
                    return;
                }

                if (rect.infosDessin.estPile == true)
                {
                    // est une pile
                    VueInfosPile v = new VueInfosPile(infosCamionCourant.nomCamion, rect.infosDessin.idVue);
                    v.ShowDialog();
                    v.Dispose();
                }
                else
                {
                    // est une piéce
                    VueInfosUCUCM v = new VueInfosUCUCM(infosCamionCourant.nomCamion, rect.infosDessin.idVue, '1');
                    v.ShowDialog();
                    v.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates the display-mode window once, giving it a back-reference to this form, the
        /// current truck, its mode and legends, then shows it. Every call, including the first,
        /// ends by refreshing its mode.
        /// </summary>
        private void ActiverAffichage()
        {
            if (modeAffichageDlg == null)
            {
                modeAffichageDlg = new VueModeAffichage();
                modeAffichageDlg.vueActive = this;
                modeAffichageDlg.camion = infosCamionCourant.nomCamion;
                modeAffichageDlg.updateModeAffichage();
                modeAffichageDlg.updateLegendes();
                modeAffichageDlg.Show();
            }

            // dans tous les cas
            modeAffichageDlg.updateModeAffichage();
        }

        /// <summary>
        /// Holds modeCode while the display-mode window is created or shown, so paints and legend
        /// changes here skip. Setting TopMost true and then false brings the window to the front
        /// without keeping it above other windows.
        /// </summary>
        private void butSelectAffichage_Click(object sender, EventArgs e)
        {
            modeCode = true;
            ActiverAffichage();

            // on force l'affichage et la position au premier plan
            modeAffichageDlg.TopMost = true;
            modeAffichageDlg.Show();
            modeAffichageDlg.WindowState = FormWindowState.Normal;
            modeAffichageDlg.TopMost = false;
            modeAffichageDlg.affichee = true;

            modeCode = false;
        }

        private void VueCamions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // deselectionne le camion courant
            int nOK = LOADServices.DeselectionnerCamionCourant(infosCamionCourant.nomCamion);
            if (nOK != 1)
                MessageBox.Show("Probleme DeselectionnerCamionCourant");

            // ferme la fenetre d'affichage si elle existe, meme si la deselection a echoue
            if (modeAffichageDlg != null)
            {
                modeAffichageDlg.ForcerFermeture();
                modeAffichageDlg.Close();
            }
        }
        
        private void butAide_Click(object sender, EventArgs e)
        {
            // Opens the help dialog modally and disposes it once it closes.
            VueAideDetail v = new VueAideDetail();
            v.ShowDialog();
            v.Dispose();
        }

        private void VueCamions_Deactivate(object sender, EventArgs e)
        {
            if (modeCode)
                return;
        }

        #region LEGENDES
        /// <summary>
        /// Adds four of the six legend labels; Packaging type and Consumption date have mode
        /// letters but no combo entry. Setting SelectedIndex to 0 raises the combo handler, which
        /// selects the supplier-dock colouring ('E') and draws its legend.
        /// </summary>
        private void InitInfosAffichage()
        {
            // recupère les différents élements de couleurs
            comboBoxLegendes.Items.Add(S_EXPEDITION_DOCK);
            comboBoxLegendes.Items.Add(S_DESTINATION_DOCK);
            comboBoxLegendes.Items.Add(S_SUPPLIER);
            comboBoxLegendes.Items.Add(S_DENSITY);
            comboBoxLegendes.SelectedIndex = 0;
        }

        /// <summary>
        /// Fetches five legend lists for the current truck, each with its count. The first failure
        /// shows a message and stops before the legend is redrawn, though lists fetched earlier
        /// have already been replaced. The density list is static and is not fetched.
        /// </summary>
        public void updateLegendes()
        {
            string sCamion = infosCamionCourant.nomCamion;

            // remplit les grids
            int nOK = LOADServices.GetListePackagingTypePourLegende(sCamion, "@", out nbPackagingType, ref listePackagingType);
            if (nOK != 1)
            {
                MessageBox.Show("Probleme GetListePackagingTypePourLegende");
                return;
            }

            nOK = LOADServices.GetListeFournisseursPourLegende(sCamion, "@", out nbFournisseurs, ref listeFournisseurs);
            if (nOK != 1)
            {
                MessageBox.Show("Probleme GetListeFournisseursPourLegende");
                return;
            }

            nOK = LOADServices.GetListeGaresExpeditionPourLegende(sCamion, "@", out nbGaresExpedition, ref listeGaresExpedition);
            if (nOK != 1)
            {
                MessageBox.Show("Probleme GetListeGaresExpeditionPourLegende");
                return;
            }

            nOK = LOADServices.GetListeGaresDestinationPourLegende(sCamion, "@", out nbGaresDestination, ref listeGaresDestination);
            if (nOK != 1)
            {
                MessageBox.Show("Probleme GetListeGaresDestinationPourLegende");
                return;
            }

            nOK = LOADServices.GetListeDatesConsommationPourLegende(sCamion, "@", out nbDatesConsommation, ref listeDatesConsommation);
            if (nOK != 1)
            {
                MessageBox.Show("Probleme GetListeDatesConsommationPourLegende");
                return;
            }

            dessinerLegende();
            this.Invalidate();
        }

        /// <summary>
        /// Eight labels, each ending with "@", so the field count matches nbDensites = 8 as
        /// remplirGridAvecListe expects.
        /// </summary>
        private void calculLegendeDensite()
        {
            // string             
            listeDensites = "";
            listeDensites += "< 50 Kg/m²@";
            listeDensites += "50 to 100 Kg/m²@";
            listeDensites += "100 to 200 Kg/m²@";
            listeDensites += "200 to 300 Kg/m²@";
            listeDensites += "300 to 400 Kg/m²@";
            listeDensites += "400 to 600 Kg/m²@";
            listeDensites += "600 to 1000 Kg/m²@";
            listeDensites += "> 1000 Kg/m²@";

        }

        /// <summary>
        /// Hides the grid while filling it; a count of zero or less leaves it hidden and empty. Row
        /// i gets the i-th "@" field as text in column 1. Column 0 is left blank, with fore and
        /// back colours both set to PenBrush.getCouleurPourGridLegende(i), so legend order matches
        /// colour index. A missing field shows a message and stops with the grid hidden.
        /// </summary>
        private void remplirGridAvecListe(ref DataGridView grid, ref string liste, int nbRows)
        {
            // init grid
            grid.Rows.Clear();
            grid.Visible = false;

            if (nbRows <= 0)
                return;

            grid.RowCount = nbRows;


            // pour chaque row
            string sLib;
            int nIndexFin;
            int nIndex = 0;


            // Reads as many fields as nbRows. A list with fewer fields than its count stops at the
            // first missing one.
            for (int i = 0; i < grid.RowCount; i++)
            {
                // recupère string courante
                int nOK = ClassUtils.GetNextChampByRef(ref liste, "@", nIndex, out sLib, out nIndexFin);
                if (nOK != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }
                nIndex = nIndexFin;

                // 1.affecte le texte 
                grid.Rows[i].Cells[0].Value = "";
                grid.Rows[i].Cells[1].Value = sLib;

                // 2.affecte une couleur de fond pour la premiere colonne
                DataGridViewCellStyle currentColumnStyle = new DataGridViewCellStyle();
                // Fore and back use the same colour so the blank swatch shows a solid block.
                currentColumnStyle.BackColor = PenBrush.getCouleurPourGridLegende(i);
                currentColumnStyle.ForeColor = PenBrush.getCouleurPourGridLegende(i);
                grid[0, i].Style = currentColumnStyle;

                // The selection colours equal the swatch colour, so selecting a row does not
                // repaint the swatch.
                grid[0, i].Style.SelectionBackColor = PenBrush.getCouleurPourGridLegende(i);
                grid[0, i].Style.SelectionForeColor = PenBrush.getCouleurPourGridLegende(i);

                // Selected text stays black on a transparent background instead of the default
                // highlight.
                grid[1, i].Style.SelectionBackColor = Color.Transparent;
                grid[1, i].Style.SelectionForeColor = Color.Black;
            }
            grid.CurrentCell = null;
            // Mono does not always resize the AllCells text column when its values are set.
            grid.AutoResizeColumn(1, DataGridViewAutoSizeColumnMode.AllCells);
            grid.Visible = true;
            // Read-only is set after filling, since cell values are written first.
            grid.ReadOnly = true;
            grid.Refresh();

        }



        private void dessinerLegendeUCUM(ref DataGridView grid)
        {
            // Each legend helper passes one list and its count to remplirGridAvecListe. Each then
            // makes the grid visible again, even when the list was empty.
            remplirGridAvecListe(ref grid, ref listePackagingType, nbPackagingType);
            grid.Visible = true;
        }

        private void dessinerLegendeDensite(ref DataGridView grid)
        {
            remplirGridAvecListe(ref grid, ref listeDensites, nbDensites);
            grid.Visible = true;
        }

        private void dessinerLegendeGareExpedition(ref DataGridView grid)
        {
            remplirGridAvecListe(ref grid, ref listeGaresExpedition, nbGaresExpedition);
            grid.Visible = true;
        }

        private void dessinerLegendeGareDestination(ref DataGridView grid)
        {
            remplirGridAvecListe(ref grid, ref listeGaresDestination, nbGaresDestination);
            grid.Visible = true;
        }

        private void dessinerLegendeDateConsommation(ref DataGridView grid)
        {
            remplirGridAvecListe(ref grid, ref listeDatesConsommation, nbDatesConsommation);
            grid.Visible = true;
        }

        private void dessinerLegendeFournisseur(ref DataGridView grid)
        {
            remplirGridAvecListe(ref grid, ref listeFournisseurs, nbFournisseurs);
            grid.Visible = true;
        }

        private void cacherLegende()
        {
            // Used for any colouring letter that has no legend.
            dataGridLegende.Visible = false;
        }

        /// <summary>
        /// Chooses the legend from the shared PenBrush.modeColoriage. U is packaging type, d is
        /// density, E is supplier dock, S is plant dock, F is supplier and D is consumption date.
        /// Any other letter hides the grid.
        /// </summary>
        private void dessinerLegende()
        {

            switch (PenBrush.modeColoriage)
            {
                case 'U':
                    dessinerLegendeUCUM(ref dataGridLegende);
                    break;

                case 'd':
                    dessinerLegendeDensite(ref dataGridLegende);
                    break;

                case 'E':
                    dessinerLegendeGareExpedition(ref dataGridLegende);
                    break;

                case 'S':
                    dessinerLegendeGareDestination(ref dataGridLegende);
                    break;

                case 'F':
                    dessinerLegendeFournisseur(ref dataGridLegende);
                    break;

                case 'D':
                    dessinerLegendeDateConsommation(ref dataGridLegende);
                    break;

                default:
                    cacherLegende();
                    break;

            }
        }

        private void comboBoxLegendes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (modeCode)
                return;

            // Each check is an exact, case-sensitive comparison with the label constants, so 'd'
            // (density) and 'D' (consumption date) stay distinct. Text matching no label falls
            // back to packaging type 'U'.
            modeAffichageCourant = comboBoxLegendes.Text;

            if (modeAffichageCourant.CompareTo(S_PACKAGING_TYPE) == 0)
                PenBrush.modeColoriage = 'U';
            else if (modeAffichageCourant.CompareTo(S_EXPEDITION_DOCK) == 0)
                PenBrush.modeColoriage = 'E';
            else if (modeAffichageCourant.CompareTo(S_DESTINATION_DOCK) == 0)
                PenBrush.modeColoriage = 'S';
            else if (modeAffichageCourant.CompareTo(S_SUPPLIER) == 0)
                PenBrush.modeColoriage = 'F';
            else if (modeAffichageCourant.CompareTo(S_CONSUMPTION_DATE) == 0)
                PenBrush.modeColoriage = 'D';
            else if (modeAffichageCourant.CompareTo(S_DENSITY) == 0)
                PenBrush.modeColoriage = 'd';
            else
                PenBrush.modeColoriage = 'U';

            // The legend is redrawn and the form repainted so the drawing uses the new colouring
            // mode.
            dessinerLegende();
            this.Invalidate();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls, sets their positions and sizes, and wires their
        /// handlers. It connects the form's paint, mouse, resize, closing and deactivate events to
        /// the methods above. butSelectAffichage, pictureAide and the logo picture start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxCamions = new System.Windows.Forms.ListBox();
            this.textCamion = new System.Windows.Forms.TextBox();
            this.butVue3D = new System.Windows.Forms.Button();
            this.butZoomMoins = new System.Windows.Forms.Button();
            this.butZoomPlus = new System.Windows.Forms.Button();
            this.dataGridInfosCamion = new System.Windows.Forms.DataGridView();
            this.checkResize = new System.Windows.Forms.CheckBox();
            this.butInfosCamion = new System.Windows.Forms.Button();
            this.checkAffichCodes = new System.Windows.Forms.CheckBox();
            this.groupBoxAffichage = new System.Windows.Forms.GroupBox();
            this.butAide = new System.Windows.Forms.Button();
            this.dataGridLegende = new System.Windows.Forms.DataGridView();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxLegendes = new System.Windows.Forms.ComboBox();
            this.pictureAide = new System.Windows.Forms.PictureBox();
            this.butSelectAffichage = new System.Windows.Forms.Button();
            this.pictureLogoJalberex = new System.Windows.Forms.PictureBox();
            this.butChoixCamion = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridInfosCamion)).BeginInit();
            this.groupBoxAffichage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLegende)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogoJalberex)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxCamions
            // 
            this.listBoxCamions.FormattingEnabled = true;
            this.listBoxCamions.ItemHeight = 16;
            this.listBoxCamions.Location = new System.Drawing.Point(19, 267);
            this.listBoxCamions.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.listBoxCamions.Name = "listBoxCamions";
            this.listBoxCamions.Size = new System.Drawing.Size(289, 84);
            this.listBoxCamions.TabIndex = 0;
            this.listBoxCamions.SelectedValueChanged += new System.EventHandler(this.listBoxCamions_SelectedValueChanged);
            // 
            // textCamion
            // 
            this.textCamion.Location = new System.Drawing.Point(16, 229);
            this.textCamion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textCamion.Name = "textCamion";
            this.textCamion.Size = new System.Drawing.Size(292, 22);
            this.textCamion.TabIndex = 1;
            // 
            // butVue3D
            // 
            this.butVue3D.Location = new System.Drawing.Point(9, 135);
            this.butVue3D.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.butVue3D.Name = "butVue3D";
            this.butVue3D.Size = new System.Drawing.Size(164, 41);
            this.butVue3D.TabIndex = 3;
            this.butVue3D.Text = "Vue 3D";
            this.butVue3D.UseVisualStyleBackColor = true;
            this.butVue3D.Click += new System.EventHandler(this.butVue3D_Click);
            // 
            // butZoomMoins
            // 
            this.butZoomMoins.Location = new System.Drawing.Point(96, 53);
            this.butZoomMoins.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.butZoomMoins.Name = "butZoomMoins";
            this.butZoomMoins.Size = new System.Drawing.Size(93, 25);
            this.butZoomMoins.TabIndex = 5;
            this.butZoomMoins.Text = "zoom -";
            this.butZoomMoins.UseVisualStyleBackColor = true;
            this.butZoomMoins.Click += new System.EventHandler(this.butZoomMoins_Click);
            // 
            // butZoomPlus
            // 
            this.butZoomPlus.Location = new System.Drawing.Point(7, 53);
            this.butZoomPlus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.butZoomPlus.Name = "butZoomPlus";
            this.butZoomPlus.Size = new System.Drawing.Size(84, 26);
            this.butZoomPlus.TabIndex = 4;
            this.butZoomPlus.Text = "zoom +";
            this.butZoomPlus.UseVisualStyleBackColor = true;
            this.butZoomPlus.Click += new System.EventHandler(this.butZoomPlus_Click);
            // 
            // dataGridInfosCamion
            // 
            this.dataGridInfosCamion.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
            this.dataGridInfosCamion.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridInfosCamion.AllowUserToAddRows = false;
            this.dataGridInfosCamion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridInfosCamion.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dataGridInfosCamion.Location = new System.Drawing.Point(439, 44);
            this.dataGridInfosCamion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridInfosCamion.Name = "dataGridInfosCamion";
            this.dataGridInfosCamion.ReadOnly = true;
            this.dataGridInfosCamion.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridInfosCamion.RowTemplate.Height = 24;
            this.dataGridInfosCamion.Size = new System.Drawing.Size(793, 84);
            this.dataGridInfosCamion.TabIndex = 6;
            // 
            // checkResize
            // 
            this.checkResize.AutoSize = true;
            this.checkResize.Location = new System.Drawing.Point(8, 87);
            this.checkResize.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkResize.Name = "checkResize";
            this.checkResize.Size = new System.Drawing.Size(73, 21);
            this.checkResize.TabIndex = 11;
            this.checkResize.Text = "Resize";
            this.checkResize.UseVisualStyleBackColor = true;
            this.checkResize.CheckedChanged += new System.EventHandler(this.checkResize_CheckedChanged);
            // 
            // butInfosCamion
            // 
            this.butInfosCamion.Location = new System.Drawing.Point(439, 7);
            this.butInfosCamion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.butInfosCamion.Name = "butInfosCamion";
            this.butInfosCamion.Size = new System.Drawing.Size(163, 32);
            this.butInfosCamion.TabIndex = 12;
            this.butInfosCamion.Text = "Infos Camions";
            this.butInfosCamion.UseVisualStyleBackColor = true;
            this.butInfosCamion.Click += new System.EventHandler(this.butInfosCamion_Click);
            // 
            // checkAffichCodes
            // 
            this.checkAffichCodes.AutoSize = true;
            this.checkAffichCodes.Location = new System.Drawing.Point(9, 110);
            this.checkAffichCodes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkAffichCodes.Name = "checkAffichCodes";
            this.checkAffichCodes.Size = new System.Drawing.Size(120, 21);
            this.checkAffichCodes.TabIndex = 15;
            this.checkAffichCodes.Text = "Afficher codes";
            this.checkAffichCodes.UseVisualStyleBackColor = true;
            this.checkAffichCodes.CheckedChanged += new System.EventHandler(this.checkAffichCodes_CheckedChanged);
            // 
            // groupBoxAffichage
            // 
            this.groupBoxAffichage.Controls.Add(this.butZoomPlus);
            this.groupBoxAffichage.Controls.Add(this.butVue3D);
            this.groupBoxAffichage.Controls.Add(this.checkAffichCodes);
            this.groupBoxAffichage.Controls.Add(this.butZoomMoins);
            this.groupBoxAffichage.Controls.Add(this.checkResize);
            this.groupBoxAffichage.Location = new System.Drawing.Point(19, 363);
            this.groupBoxAffichage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxAffichage.Name = "groupBoxAffichage";
            this.groupBoxAffichage.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxAffichage.Size = new System.Drawing.Size(195, 194);
            this.groupBoxAffichage.TabIndex = 17;
            this.groupBoxAffichage.TabStop = false;
            // 
            // butAide
            // 
            this.butAide.Location = new System.Drawing.Point(24, 378);
            this.butAide.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.butAide.Name = "butAide";
            this.butAide.Size = new System.Drawing.Size(155, 31);
            this.butAide.TabIndex = 18;
            this.butAide.Text = "Aide";
            this.butAide.UseVisualStyleBackColor = true;
            this.butAide.Click += new System.EventHandler(this.butAide_Click);
            // 
            // dataGridLegende
            // 
            this.dataGridLegende.AllowUserToAddRows = false;
            this.dataGridLegende.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridLegende.Location = new System.Drawing.Point(19, 616);
            this.dataGridLegende.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridLegende.Name = "dataGridLegende";
            this.dataGridLegende.RowTemplate.Height = 24;
            this.dataGridLegende.Size = new System.Drawing.Size(351, 247);
            this.dataGridLegende.TabIndex = 59;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(25, 565);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(121, 17);
            this.label8.TabIndex = 61;
            this.label8.Text = "legende affichage";
            // 
            // comboBoxLegendes
            // 
            this.comboBoxLegendes.FormattingEnabled = true;
            this.comboBoxLegendes.Location = new System.Drawing.Point(19, 586);
            this.comboBoxLegendes.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxLegendes.Name = "comboBoxLegendes";
            this.comboBoxLegendes.Size = new System.Drawing.Size(268, 24);
            this.comboBoxLegendes.TabIndex = 60;
            this.comboBoxLegendes.SelectedIndexChanged += new System.EventHandler(this.comboBoxLegendes_SelectedIndexChanged);
            // 
            // pictureAide
            // 
            this.pictureAide.Image = global::EvnoTo.Properties.Resources.Aide3Vues;
            this.pictureAide.Location = new System.Drawing.Point(329, 369);
            this.pictureAide.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pictureAide.Name = "pictureAide";
            this.pictureAide.Size = new System.Drawing.Size(641, 358);
            this.pictureAide.TabIndex = 33;
            this.pictureAide.TabStop = false;
            this.pictureAide.Visible = false;
            // 
            // butSelectAffichage
            // 
            this.butSelectAffichage.Location = new System.Drawing.Point(28, 911);
            this.butSelectAffichage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.butSelectAffichage.Name = "butSelectAffichage";
            this.butSelectAffichage.Size = new System.Drawing.Size(165, 37);
            this.butSelectAffichage.TabIndex = 16;
            this.butSelectAffichage.Text = "Selection Affichage";
            this.butSelectAffichage.UseVisualStyleBackColor = true;
            this.butSelectAffichage.Visible = false;
            this.butSelectAffichage.Click += new System.EventHandler(this.butSelectAffichage_Click);
            // 
            // pictureLogoJalberex
            // 
            this.pictureLogoJalberex.Image = global::EvnoTo.Properties.Resources.LogoJalberex3;
            this.pictureLogoJalberex.Location = new System.Drawing.Point(73, 706);
            this.pictureLogoJalberex.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pictureLogoJalberex.Name = "pictureLogoJalberex";
            this.pictureLogoJalberex.Size = new System.Drawing.Size(75, 71);
            this.pictureLogoJalberex.TabIndex = 32;
            this.pictureLogoJalberex.TabStop = false;
            this.pictureLogoJalberex.Visible = false;
            // 
            // butChoixCamion
            // 
            this.butChoixCamion.Location = new System.Drawing.Point(324, 229);
            this.butChoixCamion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.butChoixCamion.Name = "butChoixCamion";
            this.butChoixCamion.Size = new System.Drawing.Size(93, 25);
            this.butChoixCamion.TabIndex = 16;
            this.butChoixCamion.Text = "Select";
            this.butChoixCamion.UseVisualStyleBackColor = true;
            this.butChoixCamion.Click += new System.EventHandler(this.butChoixCamion_Click);
            // 
            // VueCamions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1263, 974);
            this.Controls.Add(this.butChoixCamion);
            this.Controls.Add(this.butSelectAffichage);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxLegendes);
            this.Controls.Add(this.dataGridLegende);
            this.Controls.Add(this.pictureAide);
            this.Controls.Add(this.pictureLogoJalberex);
            this.Controls.Add(this.butAide);
            this.Controls.Add(this.groupBoxAffichage);
            this.Controls.Add(this.butInfosCamion);
            this.Controls.Add(this.dataGridInfosCamion);
            this.Controls.Add(this.textCamion);
            this.Controls.Add(this.listBoxCamions);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "VueCamions";
            this.Text = "Vue Camions";
            this.Deactivate += new System.EventHandler(this.VueCamions_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VueCamions_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VueCamions_Paint);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.VueCamions_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VueCamions_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.VueCamions_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.VueCamions_MouseUp);
            this.Resize += new System.EventHandler(this.VueCamions_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridInfosCamion)).EndInit();
            this.groupBoxAffichage.ResumeLayout(false);
            this.groupBoxAffichage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLegende)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogoJalberex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
