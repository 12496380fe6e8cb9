/*
 * Decodes a text buffer describing a truck load into a list of 3D blocks, then draws them on
 * screen or into a PDF, handles mouse selection and reports their scaled extents.
 * DecoderInfosDessin3DCamion reads a header, then hands each block string to AddBloc3D, which
 * fills a DessinBloc3D and its polygons. Screen drawing and hit testing only consider blocks whose
 * fill rank is below nbBlocsDessinVisible, which callers set. The rank of the selected block is
 * kept in rangBlocSelect so the selection survives a new decode.
 */
namespace EvnoTo
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections;
    using PdfSharp.Drawing;
    using PdfSharp.Pdf;

    /// <summary>
    /// Holds the decoded blocks of one truck view together with the header values read from the
    /// buffer; one instance is reused across decodes, since Reset only empties the block list and
    /// leaves the selected rank in place.
    /// </summary>
    internal class DessinVue3D
    {
        /// <summary>
        /// This and the next three fields are header values set by DecoderInfosDessin3DCamion; xMax
        /// is parsed as an integer even though it is stored as a double.
        /// </summary>
        public int longueurCamion;
        public double xMax;
        public int nbBlocsTotal;
        public int nbBlocsDessinMin;
        /// <summary>
        /// Not set in this file: callers set it, and only blocks whose rangRemplissage is below it
        /// are drawn and hit-tested on screen, so a value of 5 shows ranks 0 to 4.
        /// </summary>
        public int nbBlocsDessinVisible;
        /// <summary>
        /// Fill rank of the selected block, or -1 for none; Reset does not clear it, so a later
        /// decode reselects blocks with the same rank.
        /// </summary>
        int rangBlocSelect = -1;
        /// <summary>
        /// Untyped list of DessinBloc3D objects; the other methods cast each element back to that
        /// type.
        /// </summary>
        public ArrayList listeBlocs3D = new ArrayList();

        public void Reset()
        {
            listeBlocs3D.Clear();
        }

        /// <summary>
        /// Reads one block from sBloc3D field by field, each GetNextChampByRef call starting at the
        /// index the previous one returned, with sepInfosCube between fields and sepCoordonnees
        /// passed on to AddPolygone for each face. A read that does not return 1 shows a message
        /// and returns, leaving the partly built block out of the list; int.Parse failures and an
        /// empty character field throw instead and are left to the caller.
        /// </summary>
        public void AddBloc3D(ref string sBloc3D, string sepInfosCube, string sepCoordonnees)
        {
            int iNext;
            int index1;
            int index2;
            string champ;

            DessinBloc3D o3DBloc = new DessinBloc3D();

            index1 = 0;
            index2 = 0;

            /// type dessin ////////////////////////////////////////////
            iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
            if (iNext != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }

            index1 = index2;

            // Only the first character of the field is kept; an empty field throws here.
            o3DBloc.infosDessin.typeDessin = champ[0];
            ///////////////////////////////////////////
            /// rang remplissage ////////////////////////////////////////////
            iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
            if (iNext != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }

            index1 = index2;

            o3DBloc.infosDessin.rangRemplissage = int.Parse(champ);
            ///////////////////////////////////////////

            // fin pour un dessin isole
            if ((o3DBloc.infosDessin.typeDessin != 'A')
                && (o3DBloc.infosDessin.typeDessin != 'P')
                && (o3DBloc.infosDessin.typeDessin != 'i'))
            {
                /// numero ////////////////////////////////////////////
                iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }

                index1 = index2;

                // Reached only for types other than 'A', 'P' and 'i': for example a block of type
                // 'P' goes from rangRemplissage straight to the face count, while any other type
                // first reads the eleven fields numero through densite in this order.
                o3DBloc.infosDessin.numero = int.Parse(champ);

                /// idFournisseur ////////////////////////////////////////////
                iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }

                index1 = index2;

                o3DBloc.infosDessin.idFournisseur = int.Parse(champ);

                /// idGareExpedition ////////////////////////////////////////////
                iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }

                index1 = index2;

                o3DBloc.infosDessin.idGareExpedition = int.Parse(champ);

                /// idGareDestination ////////////////////////////////////////////
                iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }

                index1 = index2;

                o3DBloc.infosDessin.idGareDestination = int.Parse(champ);

                /// idDateDL ////////////////////////////////////////////
                iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }

                index1 = index2;

                o3DBloc.infosDessin.idDateDL = int.Parse(champ);

                /// flagUCM ////////////////////////////////////////////
                iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }

                index1 = index2;

                // Like typeDessin, the flag fields flagUCM, flagMonoPiece, flagMultiHauteur and
                // matiere keep only their first character.
                o3DBloc.infosDessin.flagUCM = champ[0];
                ///////////////////////////////////////////
                /// idTypePackaging ////////////////////////////////////////////
                iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }

                index1 = index2;

                o3DBloc.infosDessin.idTypePackaging = int.Parse(champ);

                /// flagMonoPiece ////////////////////////////////////////////
                iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }

                index1 = index2;

                o3DBloc.infosDessin.flagMonoPiece = champ[0];
                ///////////////////////////////////////////

                /// flagMultiHauteur ////////////////////////////////////////////
                iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }

                index1 = index2;

                o3DBloc.infosDessin.flagMultiHauteur = champ[0];
                ///////////////////////////////////////////
                /// matiere ////////////////////////////////////////////
                iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }

                index1 = index2;

                o3DBloc.infosDessin.matiere = champ[0];

                ///////////////////////////////////////////
                /// densite ////////////////////////////////////////////
                iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }

                index1 = index2;

                o3DBloc.infosDessin.densite = int.Parse(champ);
                ///////////////////////////////////////////
            }

            /// nombre faces visibles ////////////////////////////////////////////
            iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
            if (iNext != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }

            index1 = index2;

            // This count decides how many further fields are read as faces; a count of 0 or less
            // skips the loop and gives a block with no polygons.
            o3DBloc.nbFacesVisibles = int.Parse(champ);
            ///////////////////////////////////////////

            /// faces visibles ////////////////////////////////////////////
            for (int i = 0; i < o3DBloc.nbFacesVisibles; i++)
            {
                iNext = ClassUtils.GetNextChampByRef(ref sBloc3D, sepInfosCube, index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return;
                }

                index1 = index2;
                // The polygon string is handed to the block with the coordinate separator; the
                // block joins listeBlocs3D only after every face has been read.
                o3DBloc.AddPolygone(ref champ, sepCoordonnees);
            }

            ///////////////////////////////////////////
            listeBlocs3D.Add(o3DBloc);
        }

        /// <summary>
        /// Rebuilds listeBlocs3D from an '@'-separated buffer: truck length, xMax, total block
        /// count, minimum drawing block count, then that many block strings, each decoded by
        /// AddBloc3D with ';' between fields and '$' between coordinates. Returns 1 on success or
        /// for an empty buffer, and -1 after showing a message when a field cannot be read or a
        /// block throws; blocks added before the failure stay in the list.
        /// </summary>
        public int DecoderInfosDessin3DCamion(ref string bufferDessin)
        {
            // Clearing comes first so that even an empty buffer leaves no blocks from a previous
            // decode.
            this.Reset();

            if (bufferDessin.Length <= 0)
                return 1;

            int iNext;
            int index1 = 0;
            int index2 = 0;
            string champ;

            /// longueur camion  ////////////////////////////////////////////
            iNext = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", index1, out champ, out index2);
            if (iNext != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return -1;
            }

            index1 = index2;

            longueurCamion = int.Parse(champ);

            /// xMax ////////////////////////////////////////////
            iNext = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", index1, out champ, out index2);
            if (iNext != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return -1;
            }

            index1 = index2;

            xMax = int.Parse(champ);
            ///////////////////////////////////////////

            /// nb blocs total ////////////////////////////////////////////
            iNext = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", index1, out champ, out index2);
            if (iNext != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return -1;
            }

            index1 = index2;

            // nbBlocsTotal drives the loop below, so the buffer must hold at least that many block
            // fields after the header or the decode stops with -1.
            nbBlocsTotal = int.Parse(champ);
            ///////////////////////////////////////////

            /// nb blocs dessin minimum ////////////////////////////////////////////
            iNext = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", index1, out champ, out index2);
            if (iNext != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return -1;
            }

            index1 = index2;

            nbBlocsDessinMin = int.Parse(champ);
            ///////////////////////////////////////////

            /// blocs 3D ////////////////////////////////////////////
            for (int i = 0; i < nbBlocsTotal; i++)
            {
                iNext = ClassUtils.GetNextChampByRef(ref bufferDessin, "@", index1, out champ, out index2);
                if (iNext != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return -1;
                }

                index1 = index2;

                // The catch turns exceptions from AddBloc3D into a -1 result; a block that
                // AddBloc3D rejects by returning early is skipped after its own message, and
                // decoding goes on with the next one.
                try
                {
                    AddBloc3D(ref champ, ";", "$");
                }
                catch
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                    return -1;
                }
            }
            ///////////////////////////////////////////
            if (rangBlocSelect != -1)
            {
                // Restores the selection kept from before the decode: every block with the
                // remembered rank is marked, so several blocks sharing a rank are all selected.
                foreach (DessinBloc3D objDessinBloc3D in listeBlocs3D)
                {
                    if (objDessinBloc3D.infosDessin.rangRemplissage == rangBlocSelect)
                    {
                        objDessinBloc3D.Select = true;
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Draws, in list order, only the blocks whose rank is below nbBlocsDessinVisible, each
        /// shifted by trans and scaled by echelle.
        /// </summary>
        public void DessinerCamion(ref Point trans, double echelle, PaintEventArgs e)
        {
            int i = 0;
            foreach (DessinBloc3D oBloc in listeBlocs3D)
            {
                i++;
                if (oBloc.infosDessin.rangRemplissage < nbBlocsDessinVisible)
                {
                    oBloc.DessinerBloc(ref trans, echelle, e);
                }
            }
        }

        /// <summary>
        /// Hit-tests the visible blocks at point; when several contain it, the one latest in
        /// listeBlocs3D wins because later hits overwrite iBlocSelectionne. All blocks are then
        /// deselected and the hit, if any, is selected, returned through bloc3DSelect and its rank
        /// stored in rangBlocSelect; on a miss bloc3DSelect becomes null, the rank -1, and false is
        /// returned.
        /// </summary>
        public bool SelectionnerBloc(Point point, ref Point trans, double echelle, ref DessinBloc3D bloc3DSelect)
        {
            int iBlocSelectionne = -1;
            DessinBloc3D oBloc = new DessinBloc3D();

            for (int i = 0; i < listeBlocs3D.Count; i++)
            {
                oBloc = (DessinBloc3D)listeBlocs3D[i];
                if (oBloc.infosDessin.rangRemplissage < nbBlocsDessinVisible)
                {
                    if (oBloc.TestSelection(point, ref trans, echelle))
                        iBlocSelectionne = i;
                }
            }

            // Every block is cleared, hidden ones included, so after this method at most the hit
            // block is selected.
            foreach (DessinBloc3D o3DBloc in listeBlocs3D)
            {
                o3DBloc.Deselectionner();
            }

            if (iBlocSelectionne >= 0)
            {
                bloc3DSelect = (DessinBloc3D)listeBlocs3D[iBlocSelectionne];
                bloc3DSelect.Select = true;
                rangBlocSelect = bloc3DSelect.infosDessin.rangRemplissage;
                return true;
            }
            else
            {
                rangBlocSelect = -1;
                bloc3DSelect = null;
                return false;
            }
        }

        /// <summary>
        /// Selects the block or blocks with the highest visible rank, nbBlocsDessinVisible - 1,
        /// after deselecting all others; with nbBlocsDessinVisible at 5 the rank-4 block is
        /// selected, and if no block has that rank rangBlocSelect stays -1.
        /// </summary>
        public void SelectionnerDernierBlocDessine()
        {
            rangBlocSelect = -1;

            DessinBloc3D bloc;
            for (int i = 0; i < listeBlocs3D.Count; i++)
            {
                bloc = (DessinBloc3D)listeBlocs3D[i];
                bloc.Deselectionner();
                if (bloc.infosDessin.rangRemplissage == (nbBlocsDessinVisible - 1))
                {
                    rangBlocSelect = bloc.infosDessin.rangRemplissage;
                    bloc.Select = true;
                }
            }
        }

        /// <summary>
        /// Largest scaled x over all blocks, visible or not, starting from -1000: an empty list
        /// returns -1000, and the result is never below that seed.
        /// </summary>
        public int GetXMax(double echelle)
        {
            int xMax = -1000;
            int xMaxBloc;

            foreach (DessinBloc3D dessinBloc3D in listeBlocs3D)
            {
                xMaxBloc = dessinBloc3D.GetXMax(echelle);
                if (xMax < xMaxBloc)
                    xMax = xMaxBloc;
            }

            return xMax;
        }

        /// <summary>
        /// Smallest scaled x over all blocks, starting from 10000, so an empty list returns 10000
        /// and no result exceeds it.
        /// </summary>
        public int GetXMin(double echelle)
        {
            int xMin = 10000;
            int xMinBloc;

            foreach (DessinBloc3D dessinBloc3D in listeBlocs3D)
            {
                xMinBloc = dessinBloc3D.GetXMin(echelle);
                if (xMin > xMinBloc)
                    xMin= xMinBloc;
            }

            return xMin;

        }

        /// <summary>
        /// Same scheme for y: seeded with 10000 and returned unchanged when there are no blocks.
        /// </summary>
        public int GetYMin(double echelle)
        {
            int yMin = 10000 ;
            int yMinBloc;

            foreach (DessinBloc3D dessinBloc3D in listeBlocs3D)
            {
                yMinBloc = dessinBloc3D.GetYMin(echelle);
                if (yMin > yMinBloc)
                    yMin = yMinBloc;
            }

            return yMin;
        }

        /// <summary>
        /// Seeded with -1000 as in GetXMax, so an empty list returns -1000.
        /// </summary>
        public int GetYMax(double echelle)
        {
            int yMax = -1000;
            int yMaxBloc;

            foreach (DessinBloc3D dessinBloc3D in listeBlocs3D)
            {
                yMaxBloc = dessinBloc3D.GetYMax(echelle);
                if (yMax < yMaxBloc)
                    yMax = yMaxBloc;
            }

            return yMax;
        }

        /// <summary>
        /// PDF overload: unlike the screen version it draws every block whatever its rank, and an
        /// exception from one block is swallowed so the remaining blocks are still drawn.
        /// </summary>
        public void DessinerCamion(ref Point trans, double echelle, XGraphics gfx)
        {
            foreach (DessinBloc3D dessinBloc3D in listeBlocs3D)
            {
                try
                {
                    dessinBloc3D.DessinerBloc(ref trans, echelle, gfx);
                }
                catch
                {
                }
            }

        }

    }
}
