/*
 * Checks the helper rules the screens depend on: number and list decoding, ini lines, density
 * colours, grids with break rows, and the hit test and bounds of a 3D face. RulesTests stays
 * outside the Moteur collection, but test parallelisation is off for the whole assembly, so its
 * change of the static PenBrush mode cannot overlap other tests. AnswersTests joins the collection
 * only to have the shared engine running, and checks refused answers, overweight trucks and how
 * grids follow their windows.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace EvnoTo.Tests
{
    /// <summary>
    /// Rules the screens rest on: decoding of fields and numbers, grids with break rows, and the
    /// hit test and bounds of a 3D face.
    /// </summary>
    public class RulesTests
    {
        [Fact]
        public void DoubleParseReadsBothDecimalMarks()
        {
            // A comma and a dot both work as the decimal mark, with or without a sign, and whole
            // numbers parse as well.
            Assert.Equal(12.5, ClassUtils.doubleParse("12,5"), 6);
            Assert.Equal(3.05, ClassUtils.doubleParse("3.05"), 6);
            Assert.Equal(7, ClassUtils.doubleParse("7"), 6);
            Assert.Equal(-1.5, ClassUtils.doubleParse("-1.5"), 6);
            Assert.Equal(-0.25, ClassUtils.doubleParse("-0,25"), 6);
        }

        [Fact]
        public void ListsDropTheTrailingSeparatorButLabelsKeepBothParts()
        {
            ListBox listBox = new ListBox();
            string liste = "T1@T2@";
            // A trailing separator gives no empty last item: "T1@T2@" fills exactly two.
            ClassUtils.FillListBox(ref listBox, "@", ref liste);
            Assert.Equal(new object[] { "T1", "T2" }, new ArrayList(listBox.Items).ToArray());

            ArrayList libelles = new ArrayList();
            liste = "ID_A#Texte A@ID_B#Texte B";
            // Each @-part is split at # into an id and a text, and both parts are kept.
            ClassUtils.FillArrayListLibelle(ref libelles, "@", "#", ref liste);
            Assert.Equal(2, libelles.Count);
            Assert.Equal("ID_B", ((libelle)libelles[1]).id);
            Assert.Equal("Texte B", ((libelle)libelles[1]).value);
        }

        [Fact]
        public void AnIniLineGivesATrimmedKeyAndValue()
        {
            Parametre parametre = new Parametre();
            // Spaces around the key and the value are trimmed away, including those at both ends
            // of the line.
            Assert.True(parametre.decode("  CHALLENGE_ROADEF_ARBO_DATA_DIALOG = dialog "));
            Assert.Equal("CHALLENGE_ROADEF_ARBO_DATA_DIALOG", parametre.cle);
            Assert.Equal("dialog", parametre.valeur);
        }

        [Fact]
        public void DensityColoursChangeAtTheBandLimits()
        {
            // The static mode is saved and put back at the end, because other tests read it.
            char mode = PenBrush.modeColoriage;
            PenBrush.modeColoriage = 'd';
            InfosPourDessin a = new InfosPourDessin { densite = 50 }, b = new InfosPourDessin { densite = 51 };
            InfosPourDessin c = new InfosPourDessin { densite = 1000 }, d = new InfosPourDessin { densite = 1001 };
            // NotSame shows distinct brush objects on each side of the limits at 50/51 and
            // 1000/1001.
            Assert.NotSame(PenBrush.getBrushRectangle(ref a), PenBrush.getBrushRectangle(ref b));
            Assert.NotSame(PenBrush.getBrushRectangle(ref c), PenBrush.getBrushRectangle(ref d));
            // Above 1000, the brush colour equals PenBrush's legend colour at index 7.
            Assert.Equal(((SolidBrush)PenBrush.getBrushRectangle(ref d)).Color, PenBrush.getCouleurPourGridLegende(7));
            PenBrush.modeColoriage = mode;
        }

        [Fact]
        public void AnEmptyRowIsABreakRowWithTheGivenStyle()
        {
            DataGridView grid = new DataGridView();
            // With the new-row line off, the grid has exactly the four rows that match the clip's
            // four lines.
            grid.AllowUserToAddRows = false;
            grid.ColumnCount = 2;
            grid.RowCount = 4;
            DataGridViewCellStyle rupture = new DataGridViewCellStyle();
            rupture.BackColor = Color.Aquamarine;
            // Lines are separated by \r and cells by \t, and the empty third line becomes a break
            // row; lines fill rows by index, header included, so "1 20" goes to row 1.
            string clip = "Pile\tPoids\r1\t20\r\r2\t35";

            ClassUtils.SetClipGridAvecRupture(ref grid, ref clip, rupture);

            Assert.Equal("20", grid[1, 1].Value);
            Assert.Equal("", grid[0, 2].Value);
            Assert.Equal(Color.Aquamarine, grid[1, 2].Style.BackColor);
            Assert.Equal("2", grid[0, 3].Value);
            Assert.NotEqual(Color.Aquamarine, grid[0, 3].Style.BackColor);
        }

        [Fact]
        public void AFaceIsHitWhereItIsDrawnAndBoundedAtItsScale()
        {
            Polygone3D face = new Polygone3D(new Point[] { new Point(2, 3), new Point(12, 3), new Point(12, 8), new Point(2, 8) });
            Point trans = new Point(100, 50);
            Point dedans = new Point(120, 60);
            Point dehors = new Point(90, 60);

            // Drawn at trans plus scale times its points, the face covers x 104 to 124 and y 56 to
            // 66 on screen, so (120,60) falls inside and (90,60) falls to its left. The bounds are
            // the points times the scale: 12*2 = 24, 2*2 = 4, 8*2 = 16 and 3*2 = 6.
            Assert.True(face.TestSelection(ref dedans, ref trans, 2.0));
            Assert.False(face.TestSelection(ref dehors, ref trans, 2.0));
            Assert.Equal(24, face.GetXMax(2.0));
            Assert.Equal(4, face.GetXMin(2.0));
            Assert.Equal(16, face.GetYMax(2.0));
            Assert.Equal(6, face.GetYMin(2.0));
        }
    }

    /// <summary>
    /// What the screens make of the engine's answers: a refused answer and a truck in anomaly;
    /// and how the grids of the windows follow their window.
    /// </summary>
    [Collection("Moteur")]
    public class AnswersTests
    {
        [Fact]
        public void AnAnswerWithAnotherFieldCountIsAFailure()
        {
            InfosCamion infos = new InfosCamion();
            // The answer for TR-999 has a different field count and is reported as KO, while
            // TR-201 decodes fully with a length of 7200.
            Assert.Equal(CR.KO, LOADServices.GetInfosCamion("TR-999", ref infos));
            Assert.Equal(CR.OK, LOADServices.GetInfosCamion("TR-201", ref infos));
            Assert.Equal(7200, infos.longueurCamion);
        }

        [Fact]
        public void AnOverweightTruckIsMarkedInAnomaly()
        {
            using (VueCamions vue = new VueCamions(""))
            {
                // The info object is read once before the selection, so these asserts show that
                // selecting TR-102 updates the same object in place.
                InfosCamion infos = (InfosCamion)Acces.Champ(vue, "infosCamionCourant");
                Assert.True(infos.camionOK);
                Acces.Controle<ListBox>(vue, "listBoxCamions").SelectedIndex = 1;
                Assert.False(infos.camionOK);
                Assert.Equal('1', infos.cAvecAnos);
                Assert.Equal('1', (char)Acces.Champ(vue, "DepassementPoids"));
            }
        }

        [Fact]
        public void GridsFollowTheirWindowAndComeBackToTheirDesignedSize()
        {
            string clip = "A\tB";
            // A one-line clip fills the generic grid; the legend window is built empty.
            using (VueGridGenerique generique = new VueGridGenerique("Grid", 0, 1, 2, "\r", "\t", ref clip))
            using (VueModeAffichage legende = new VueModeAffichage())
            {
                foreach (DataGridView grid in new[] { Acces.Controle<DataGridView>(generique, "dataGridGeneric"), Acces.Controle<DataGridView>(legende, "dataGridLegende") })
                {
                    Form vue = grid.FindForm();
                    Size initiale = grid.Size;
                    // Each grid must grow by exactly the window's growth of 100 by 80 and return
                    // to its designed size when the window shrinks back.
                    vue.Size = new Size(vue.Width + 100, vue.Height + 80);
                    Assert.Equal(new Size(initiale.Width + 100, initiale.Height + 80), grid.Size);
                    vue.Size = new Size(vue.Width - 100, vue.Height - 80);
                    Assert.Equal(initiale, grid.Size);
                }
            }
        }
    }
}
