/*
 * Drives the program's windows against the loading engine that MoteurFixture starts, one fact per
 * job from connection to closing the main window. Each test builds a real form, often shows it and
 * pumps messages, then reads private fields through Champ, finds nested controls by name through
 * Controle and raises protected mouse handlers through Souris. All facts share the one fixture
 * through the Moteur collection, so they run one after another against the same connected user and
 * communication folder. Some steps change static state such as PenBrush.modeColoriage, which later
 * tests in the process still see.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static EvnoTo.Tests.Acces;

namespace EvnoTo.Tests
{
    /// <summary>
    /// One test a job of ../shared/JOBS.md, through the program's own classes as it joins them,
    /// with the engine stand-in answering on its sample data (truck TR-101: 36 items in 15 stacks).
    /// </summary>
    [Collection("Moteur")]
    public class JobsTests
    {
        /// <summary>
        /// Fixture shared by the whole collection: the engine's communication folder and the
        /// results of the connection made at start-up.
        /// </summary>
        readonly MoteurFixture moteur;

        public JobsTests(MoteurFixture moteur)
        {
            this.moteur = moteur;
        }

        /// <summary>
        /// Opens the main window with an empty truck name, which leaves the first truck of the
        /// list, TR-101, selected, as the later asserts rely on.
        /// </summary>
        static VueCamions VueOuverte()
        {
            VueCamions vue = new VueCamions("");
            vue.Show();
            // Lets queued window messages such as layout and paint be handled before the test
            // reads the form.
            Application.DoEvents();
            return vue;
        }

        /// <summary>
        /// Screen point a quarter inside the top-left corner of a rectangle of a 2D view, as drawn.
        /// </summary>
        static Point PointDans(VueCamions vue, Vue2D vue2D, DessinRectangle rect)
        {
            // The view's private offset and scale are read from the form so the point matches what
            // the form draws.
            Point trans = (Point)Champ(vue, "trans");
            double echelle = (double)Champ(vue, "echelle");
            // A weight of 3 to 1 between the edges lands a quarter of the way in, and model y
            // grows upward, so it is subtracted from the view's bottom. For example, with echelle
            // 2, Left 0 and Right 40, x is 2*(0+40)/4 = 20 past the view's left; with Top 100 and
            // Bottom 20, y is 2*320/4 = 160 above its bottom.
            return new Point(trans.X + vue2D.Left + (int)(echelle * (3 * rect.Left + rect.Right) / 4),
                trans.Y + vue2D.Bottom - (int)(echelle * (3 * rect.Top + rect.Bottom) / 4));
        }

        [Fact]
        public void StartConnectsAndAsksBeforeConnectingTheSameUserAgain()
        {
            // The fixture's start-up left the engine's test.txt file and a first connection that
            // reported no earlier session ('0').
            Assert.True(File.Exists(Path.Combine(moteur.Dossier, "test.txt")));
            Assert.Equal(CR.OK, moteur.RetourConnexion);
            Assert.Equal("OK", moteur.Message);
            Assert.Equal('0', moteur.DejaConnecte);

            string message;
            char dejaConnecte;
            // A second connection of the same user still returns OK but flags '1' and gives the
            // already-connected label id as its message.
            Assert.Equal(CR.OK, LOADServices.ConnecterUser("test_user", "secret", out message, out dejaConnecte));
            Assert.Equal('1', dejaConnecte);
            Assert.Equal("ID_LIB_MESSAGE_DEJA_CONNECTE", message);

            // After a disconnect, the same call is a fresh session again.
            Assert.Equal(CR.OK, LOADServices.DeconnecterUser());
            Assert.Equal(CR.OK, LOADServices.ConnecterUser("test_user", "secret", out message, out dejaConnecte));
            Assert.Equal('0', dejaConnecte);
            Assert.Equal("OK", message);
        }

        [Fact]
        public void LabelsComeFromTheEngineAndAnUnknownIdStaysItself()
        {
            // A known id resolves to the engine's text, while an id the engine lacks comes back
            // unchanged rather than empty.
            Assert.Equal("3D view", Globals.getLibelle("ID_LIB_VUE_3D"));
            Assert.Equal("ID_LIB_INCONNU", Globals.getLibelle("ID_LIB_INCONNU"));
            // The button's caption is taken from the engine's labels when the window is built.
            using (VueCamions vue = VueOuverte())
                Assert.Equal("Truck info", Controle<Button>(vue, "butInfosCamion").Text);
        }

        [Fact]
        public void TrucksAreListedAndSelectedByClickOrByName()
        {
            using (VueCamions vue = VueOuverte())
            {
                ListBox liste = Controle<ListBox>(vue, "listBoxCamions");
                DataGridView infos = Controle<DataGridView>(vue, "dataGridInfosCamion");
                // The sample data holds three trucks in this order.
                Assert.Equal(new[] { "TR-101", "TR-102", "TR-201" }, liste.Items.Cast<string>());
                Assert.Equal(0, liste.SelectedIndex);
                // Column 0, row 1 of the info grid carries the selected truck's name, so it shows
                // whether the grid was refilled.
                Assert.Equal("TR-101", infos[0, 1].Value);

                // Setting the index raises the selection change that reloads the info grid; no
                // click is needed.
                liste.SelectedIndex = 1;
                Assert.Equal("TR-102", infos[0, 1].Value);

                Controle<TextBox>(vue, "textCamion").Text = "TR-201";
                Controle<Button>(vue, "butChoixCamion").PerformClick();
                Assert.Equal("TR-201", liste.Text);
                Assert.Equal("TR-201", infos[0, 1].Value);

                // An unknown name leaves the list, the grid and the current truck info on TR-201.
                Controle<TextBox>(vue, "textCamion").Text = "TR-999";
                Controle<Button>(vue, "butChoixCamion").PerformClick();
                Assert.Equal("TR-201", liste.Text);
                Assert.Equal("TR-201", infos[0, 1].Value);
                Assert.Equal("TR-201", ((InfosCamion)Champ(vue, "infosCamionCourant")).nomCamion);
            }
            // A name passed to the constructor preselects that truck even without Show.
            using (VueCamions vue = new VueCamions("TR-102"))
                Assert.Equal("TR-102", Controle<ListBox>(vue, "listBoxCamions").Text);
        }

        [Fact]
        public void TheTruckIsDrawnInThreeViewsWithItemsBehindHatched()
        {
            using (VueCamions vue = VueOuverte())
            {
                DessinVue2D vues = (DessinVue2D)Champ(vue, "DessinVues2D");
                // Each side view has one rectangle per item (36), and the top view has one per
                // stack (15).
                Assert.Equal(36, vues.vueDeDroite.listeRectangles.Count);
                Assert.Equal(36, vues.vueDeGauche.listeRectangles.Count);
                Assert.Equal(15, vues.vueDeDessus.listeRectangles.Count);
                // A rectangle with flagPremierPlan '0' lies behind others in a side view, and its
                // brush is a hatch instead of a solid fill.
                DessinRectangle derriere = vues.vueDeDroite.listeRectangles.Cast<DessinRectangle>().First(r => r.infosDessin.flagPremierPlan == '0');
                Assert.IsType<HatchBrush>(PenBrush.getBrushRectangle(ref derriere.infosDessin));

                // The private paint routine is invoked directly onto an off-screen bitmap, so the
                // pixels checked don't depend on the window being visible.
                Bitmap image = new Bitmap(vue.ClientSize.Width, vue.ClientSize.Height);
                using (Graphics g = Graphics.FromImage(image))
                    typeof(VueCamions).GetMethod("DessinerCamion2D", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(vue, new object[] { new PaintEventArgs(g, vue.ClientRectangle) });

                DessinRectangle pile = (DessinRectangle)vues.vueDeDessus.listeRectangles[0];
                Point p = PointDans(vue, vues.vueDeDessus, pile);
                // The first stack's solid fill colour must be the pixel found a quarter inside its
                // corner.
                Assert.Equal(((SolidBrush)PenBrush.getBrushRectangle(ref pile.infosDessin)).Color.ToArgb(), image.GetPixel(p.X, p.Y).ToArgb());

                Point trans = (Point)Champ(vue, "trans");
                double echelle = (double)Champ(vue, "echelle");
                // The cab is expected as a box 12% of the side view's width and 60% of its height,
                // with its bottom on the view's bottom and a gap of 10 scaled units to its left.
                // The point checked is the box's centre, which must be blue 0,0,200. For a view
                // 500 wide, the cab is 60 wide and its centre sits 30 pixels left of the gap.
                int largeurCabine = (int)(vues.vueDeDroite.Width * 0.12), hauteurCabine = (int)(vues.vueDeDroite.Height * 0.6);
                Point cabine = new Point(trans.X + vues.vueDeDroite.Left - (int)(echelle * 10) - largeurCabine / 2, trans.Y + vues.vueDeDroite.Bottom - hauteurCabine / 2);
                Assert.Equal(Color.FromArgb(0, 0, 200).ToArgb(), image.GetPixel(cabine.X, cabine.Y).ToArgb());
            }
        }

        [Fact]
        public void ZoomPanResizeAndCodesChangeTheView()
        {
            using (VueCamions vue = VueOuverte())
            {
                // echelleInit is the scale fitted when the window opens; zoom in multiplies it by
                // 1.1 and zoom out divides it again (2.0 gives 2.2, then 2.0), compared to nine
                // decimals because of floating rounding.
                double echelleInit = (double)Champ(vue, "echelleInit");
                Controle<Button>(vue, "butZoomPlus").PerformClick();
                Assert.Equal(echelleInit * 1.1, (double)Champ(vue, "echelle"), 9);
                Controle<Button>(vue, "butZoomMoins").PerformClick();
                Assert.Equal(echelleInit, (double)Champ(vue, "echelle"), 9);

                Controle<Button>(vue, "butZoomPlus").PerformClick();
                // Ticking checkResize brings back the fitted scale and drops the zoom.
                Controle<CheckBox>(vue, "checkResize").Checked = true;
                Assert.Equal(echelleInit, (double)Champ(vue, "echelle"), 9);

                // The codes check box maps to mode_affiche_codes 0 or 1.
                Controle<CheckBox>(vue, "checkAffichCodes").Checked = false;
                Assert.Equal(0, (int)Champ(vue, "mode_affiche_codes"));
                Controle<CheckBox>(vue, "checkAffichCodes").Checked = true;
                Assert.Equal(1, (int)Champ(vue, "mode_affiche_codes"));

                // Press, move and release come in the order a real drag sends them; the offset
                // moves by the mouse's travel from (5,5) to (35,25), that is +30 and +20.
                Point avant = (Point)Champ(vue, "trans");
                Souris(vue, "OnMouseDown", MouseButtons.Left, 5, 5);
                Souris(vue, "OnMouseMove", MouseButtons.Left, 35, 25);
                Souris(vue, "OnMouseUp", MouseButtons.Left, 35, 25);
                Assert.Equal(new Point(avant.X + 30, avant.Y + 20), (Point)Champ(vue, "trans"));
            }
        }

        [Fact]
        public void TheLegendShowsTheTrucksSuppliersInTheColoursOfTheItems()
        {
            using (VueCamions vue = VueOuverte())
            {
                // Choosing Supplier sets the static colouring mode to 'F', which stays set for the
                // rest of the process.
                Controle<ComboBox>(vue, "comboBoxLegendes").SelectedItem = "Supplier";
                Assert.Equal('F', PenBrush.modeColoriage);

                DataGridView legende = Controle<DataGridView>(vue, "dataGridLegende");
                // The legend lists the current truck's suppliers in alphabetical order, with the
                // name in column 1.
                Assert.Equal(new[] { "ALPHA", "BETA", "DELTA", "EPSILON", "GAMMA" }, legende.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));

                DessinVue2D vues = (DessinVue2D)Champ(vue, "DessinVues2D");
                DessinRectangle pile = (DessinRectangle)vues.vueDeDessus.listeRectangles[0];
                // A stack's idFournisseur is also the row index of its supplier in the legend, so
                // the colour cell of that row matches the stack's brush.
                Assert.Equal(legende[0, pile.infosDessin.idFournisseur].Style.BackColor, ((SolidBrush)PenBrush.getBrushRectangle(ref pile.infosDessin)).Color);

                Controle<ListBox>(vue, "listBoxCamions").SelectedItem = "TR-201";
                // Supplier is chosen again after the truck change, and the legend then holds only
                // TR-201's four suppliers, without EPSILON.
                Controle<ComboBox>(vue, "comboBoxLegendes").SelectedItem = "Supplier";
                Assert.Equal(new[] { "ALPHA", "BETA", "DELTA", "GAMMA" }, legende.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
                // The name column must be at least as wide as the longest name, measured with the
                // grid's own font.
                Assert.True(legende.Columns[1].Width >= legende.Rows.Cast<DataGridViewRow>().Max(r => TextRenderer.MeasureText((string)r.Cells[1].Value, legende.Font).Width));
            }
        }

        [Fact]
        public void ARightClickTurnsTheTooltipOnOverAForegroundItem()
        {
            using (VueCamions vue = VueOuverte())
            {
                DessinVue2D vues = (DessinVue2D)Champ(vue, "DessinVues2D");
                DessinRectangle pile = (DessinRectangle)vues.vueDeDessus.listeRectangles[0];
                Point p = PointDans(vue, vues.vueDeDessus, pile);

                // A right press turns the tooltip on; the move over the stack then makes it
                // rectToolTip, whose text starts with the stack label and its count of three
                // items.
                Souris(vue, "OnMouseDown", MouseButtons.Right, p.X, p.Y);
                Souris(vue, "OnMouseMove", MouseButtons.None, p.X, p.Y);
                Assert.True((bool)Champ(vue, "flagRectToolTipActif"));
                Assert.StartsWith("P1: 3 article(s)", ((DessinRectangle)Champ(vue, "rectToolTip")).infosAffichage.infos);

                // A second right press toggles it off: modeToolTip goes back to 0 and no rectangle
                // stays active.
                Souris(vue, "OnMouseDown", MouseButtons.Right, p.X, p.Y);
                Assert.Equal(0, (int)Champ(vue, "modeToolTip"));
                Assert.False((bool)Champ(vue, "flagRectToolTipActif"));
            }
        }

        [Fact]
        public void StackAndBlockWindowsShowTheItemsBehindARectangle()
        {
            using (VueCamions vue = VueOuverte())
            {
                DessinVue2D vues = (DessinVue2D)Champ(vue, "DessinVues2D");
                DessinRectangle pile = (DessinRectangle)vues.vueDeDessus.listeRectangles[0];
                Assert.True(pile.infosDessin.estPile);
                // The stack window is opened from the truck name and the rectangle's view id, as a
                // click on the stack would give.
                using (VueInfosPile fenetre = new VueInfosPile("TR-101", pile.infosDessin.idVue))
                {
                    Assert.Equal("P1", Controle<DataGridView>(fenetre, "dataGridInfoPile")[1, 0].Value);
                    DataGridView lignes = Controle<DataGridView>(fenetre, "dataGridInfoDL");
                    // Rows 1 to 5 alternate the stack's three item ids with empty break rows, and
                    // the break rows carry the Aquamarine style.
                    Assert.Equal(6, lignes.RowCount);
                    Assert.Equal(new[] { "101-001", "", "101-002", "", "101-003" }, Enumerable.Range(1, 5).Select(i => (string)lignes[2, i].Value));
                    Assert.Equal(Color.Aquamarine, lignes[0, 2].Style.BackColor);
                }

                // The last rectangle of the right view is a single item, not a stack, so it opens
                // the item window with '1'; the window shows the item's display id in column 2,
                // row 1.
                DessinRectangle article = vues.vueDeDroite.listeRectangles.Cast<DessinRectangle>().Last();
                Assert.False(article.infosDessin.estPile);
                using (VueInfosUCUCM fenetre = new VueInfosUCUCM("TR-101", article.infosDessin.idVue, '1'))
                    Assert.Equal(article.infosAffichage.idAffichage, Controle<DataGridView>(fenetre, "dataGridInfoDL")[2, 1].Value);
                // Opened with '0' and the number 7, the window shows that number as text in column
                // 1, row 1.
                using (VueInfosUCUCM fenetre = new VueInfosUCUCM("TR-101", 7, '0'))
                    Assert.Equal("7", Controle<DataGridView>(fenetre, "dataGridInfoDL")[1, 1].Value);
            }
        }

        [Fact]
        public void TheBinContentListsEveryStackWithItsItemsAndBreakRows()
        {
            using (VueContenuCamion fenetre = new VueContenuCamion("TR-101"))
            {
                DataGridView grille = Controle<DataGridView>(fenetre, "dataGridBinStacks");
                // One header row, 36 item rows and 14 break rows between the 15 stacks give 1 + 36
                // + 14 = 51 rows.
                Assert.Equal(1 + 36 + 14, grille.RowCount);
                // The grid is sized to show more than ten rows at once.
                Assert.True(grille.Height > 10 * grille.Rows[0].Height);
                Assert.Equal("101-001", grille[2, 1].Value);
                // The break rows are counted by their Aquamarine colour in column 0.
                Assert.Equal(14, grille.Rows.Cast<DataGridViewRow>().Count(r => r.Cells[0].Style.BackColor == Color.Aquamarine));
                // The first item sits right under the header and the last item fills the last row,
                // so no break row follows the last stack.
                Assert.Equal("101-036", grille[2, grille.RowCount - 1].Value);
            }
        }

        [Fact]
        public void TheHelpWindowShowsItsPicture()
        {
            using (VueAideDetail fenetre = new VueAideDetail())
            {
                Assert.NotNull(Controle<PictureBox>(fenetre, "pictureAide").Image);
                Assert.Equal("OK", Controle<Button>(fenetre, "butOK").Text);
            }
        }

        [Fact]
        public void TheThreeDViewRotatesReplaysAndSelects()
        {
            // The main window is opened and selects TR-101 before the 3D window for that truck is
            // built.
            using (VueCamions vue = VueOuverte())
            using (Vue3D fenetre = new Vue3D("TR-101"))
            {
                fenetre.Show();
                DessinVue3D dessin = (DessinVue3D)Champ(fenetre, "InfoDessinCamion3D");
                // The view has 38 blocks, all in the list, and 37 of them are drawn in the opening
                // state.
                Assert.Equal(38, dessin.nbBlocsTotal);
                Assert.Equal(38, dessin.listeBlocs3D.Count);
                Assert.Equal(37, dessin.nbBlocsDessinVisible);

                // The projected extents at scale 1.0 act as a fingerprint of the rotation: a Z
                // rotation must change them and a reset must restore them exactly.
                int largeur = dessin.GetXMax(1.0), hauteur = dessin.GetYMax(1.0);
                Controle<Button>(fenetre, "butZPlusPlus").PerformClick();
                Assert.NotEqual(new[] { largeur, hauteur }, new[] { dessin.GetXMax(1.0), dessin.GetYMax(1.0) });
                Controle<Button>(fenetre, "butResetAngles").PerformClick();
                Assert.Equal(new[] { largeur, hauteur }, new[] { dessin.GetXMax(1.0), dessin.GetYMax(1.0) });

                // Stepping back hides one block and selects the block of fill rank 35; stepping
                // forward then selects rank 36.
                Controle<Button>(fenetre, "butDessinMoins").PerformClick();
                Assert.Equal(36, dessin.nbBlocsDessinVisible);
                Assert.Equal(35, dessin.listeBlocs3D.Cast<DessinBloc3D>().Single(b => b.Select).infosDessin.rangRemplissage);
                Controle<Button>(fenetre, "butDessinPlus").PerformClick();
                Assert.Equal(36, dessin.listeBlocs3D.Cast<DessinBloc3D>().Single(b => b.Select).infosDessin.rangRemplissage);
                // Clean draw leaves a single block visible, and fill draw shows all 37 again.
                Controle<Button>(fenetre, "butCleanDraw").PerformClick();
                Assert.Equal(1, dessin.nbBlocsDessinVisible);
                Controle<Button>(fenetre, "butFillDraw").PerformClick();
                Assert.Equal(37, dessin.nbBlocsDessinVisible);

                // The click goes to the centre of the first face of the last block that has a fill
                // rank, mapped to the screen with the window's offset and scale, and must select
                // exactly that block.
                DessinBloc3D devant = dessin.listeBlocs3D.Cast<DessinBloc3D>().Last(b => b.infosDessin.rangRemplissage > 0);
                Polygone3D face = (Polygone3D)((System.Collections.ArrayList)Champ(devant, "listePolygones"))[0];
                Point[] coins = (Point[])Champ(face, "points");
                Point trans = (Point)Champ(fenetre, "trans");
                double echelle = (double)Champ(fenetre, "echelle");
                Souris(fenetre, "OnMouseClick", MouseButtons.Left, trans.X + (int)(echelle * coins.Average(c => c.X)), trans.Y + (int)(echelle * coins.Average(c => c.Y)));
                Assert.Same(devant, dessin.listeBlocs3D.Cast<DessinBloc3D>().Single(b => b.Select));
            }
        }

        [Fact]
        public void ClosingTheMainWindowDeselectsTheTruck()
        {
            // There is no using block here, because Close on a shown modeless form also disposes
            // it.
            VueCamions vue = VueOuverte();
            vue.Close();
            // Closing writes the deselect request for the connected user and TR-101 as a
            // pipe-separated line in the folder's envoi.txt.
            Assert.Equal("LOAD_DeselectionnerCamionCourant|2|test_user|TR-101|", File.ReadAllText(Path.Combine(moteur.Dossier, "envoi.txt")).Trim());
        }
    }
}
