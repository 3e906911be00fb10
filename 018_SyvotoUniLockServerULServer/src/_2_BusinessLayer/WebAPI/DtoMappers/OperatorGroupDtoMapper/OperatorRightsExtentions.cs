/*
 * Decides whether one operator right sits directly beneath another in a fixed tree of rights. Each
 * right is identified by the pair of its RightObjectType and SubRightObjectType. The single
 * extension method runs through a series of independent blocks, each keyed on one parent pair, and
 * inside a block tests the child against the sub-types allowed there. Everywhere in the table a
 * child's RightObjectType equals the parent's SubRightObjectType, which is how the levels link:
 * (AdgangsEditor, Indstillinger) parents (Indstillinger, PollerService), which in turn parents
 * (PollerService, Servere). Nothing is stored between calls, so the result depends only on the
 * four enum values read from the two arguments.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorGroupDtoMapper
{
    /// <summary>
    /// Declared without an access modifier, so as a top-level type it is internal and only code in
    /// the same assembly can call the extension. Being static, it holds no state; the whole tree
    /// lives in the conditions of IsParentOf.
    /// </summary>
    static class OperatorRightsExtentions
    {
        /// <summary>
        /// Returns true only for a direct parent-child edge listed below, so it is not transitive.
        /// For example, (None, AdgangsEditor) is the parent of (AdgangsEditor, Person), and
        /// (AdgangsEditor, Person) is the parent of (Person, Note). Yet the call with (None,
        /// AdgangsEditor) and (Person, Note) returns false, because no block pairs those two. The
        /// child is only read once the parent matches a block, so a parent outside the table
        /// returns false without touching the child at all.
        /// </summary>
        public static bool IsParentOf(this DomOperatorRight parent, DomOperatorRight child)
        {


            // Root level, where the parent is (None, AdgangsEditor). This is the only place that
            // compares RightObjectType directly with the enum member. Every other test compares
            // underlying integers through casts, so a value matches whenever its number equals
            // that of the named UniLockObjectType member. Every child accepted here has
            // RightObjectType AdgangsEditor, and its SubRightObjectType names one of the areas
            // listed below.
            if (parent.RightObjectType == UniLockObjectType.None && (int)parent.SubRightObjectType == (int)UniLockObjectType.AdgangsEditor)
            {
                // Each test repeats the child RightObjectType check together with one sub-type, so
                // each accepted child costs one if. Adding an area means adding an if of this
                // shape here, plus a separate block further down if that area should have children
                // of its own.
                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.Person)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.PersonGruppe)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.Tidstabel)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.SikkerhedsniveauTidstabel)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.SpecialdagsKalender)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.UndtagelsesPeriode)
                {
                    return true;
                }

                // The child (AdgangsEditor, KPunkt) is the parent used by the KPunkt block further
                // down. A right for a KPunkt sub-feature must carry KPunkt as its RightObjectType
                // to be recognised there.
                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.KPunkt)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.DASGruppe)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.Lokalitet)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.IDCard)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.VideoServer)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.Area)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.Operator)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.OperatorGroup)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.Indstillinger)
                {
                    return true;
                }

                // Several areas accepted in this block have no block of their own below: License,
                // LogSearch, PollerWindow, KPunktsOversigt, TyveriAlarmStyring, VideoViewer,
                // AreaView, WebKontrol and WebAPI. IsParentOf therefore returns false for any
                // child when one of them is passed as the parent.
                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.License)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.LogSearch)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.PollerWindow)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.AlarmOverviewWindow)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.KPunktsOversigt)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.TyveriAlarmStyring)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.VideoViewer)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.AreaView)
                {
                    return true;
                }

                // WebKontrol and WebAPI also appear under (PollerService, Servere) further down.
                // Those are separate children, (Servere, WebKontrol) and (Servere, WebAPI), and
                // this test does not match them because their RightObjectType is Servere, not
                // AdgangsEditor.
                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.WebKontrol)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)child.SubRightObjectType == (int)UniLockObjectType.WebAPI)
                {
                    return true;
                }
            }


            // Second level for the Person area: (AdgangsEditor, Person) parents children whose
            // RightObjectType is Person. If the parent matches but the child passes none of these
            // tests, control leaves the block and runs through the later ones. Their parent pairs
            // are all written with different members, so the call ends at the final return false.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.Person)
            {
                // OpretSlet is a sub-type reused by many blocks, and only the child
                // RightObjectType tells them apart. So (Person, OpretSlet) belongs here, while
                // (PersonGruppe, OpretSlet) is accepted only under (AdgangsEditor, PersonGruppe).
                if ((int)child.RightObjectType == (int)UniLockObjectType.Person && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Person && (int)child.SubRightObjectType == (int)UniLockObjectType.Stamdata)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Person && (int)child.SubRightObjectType == (int)UniLockObjectType.Noegle)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Person && (int)child.SubRightObjectType == (int)UniLockObjectType.GyldighedsPeriode)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Person && (int)child.SubRightObjectType == (int)UniLockObjectType.AdgangsRettighed)
                {
                    return true;
                }

                // KPunkt appears here as a sub-type of Person. It also appears as an area of its
                // own, (AdgangsEditor, KPunkt), and as a sub-type under Lokalitet and Area. Each
                // is a different node because the pair differs.
                if ((int)child.RightObjectType == (int)UniLockObjectType.Person && (int)child.SubRightObjectType == (int)UniLockObjectType.KPunkt)
                {
                    return true;
                }

                // Note is accepted in most blocks under AdgangsEditor. It is not accepted in the
                // IDCard, Indstillinger or AlarmOverviewWindow blocks, nor in any block below
                // Indstillinger.
                if ((int)child.RightObjectType == (int)UniLockObjectType.Person && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }
            }

            // (AdgangsEditor, PersonGruppe) block. Its child (PersonGruppe, Person) ends the path:
            // no block uses (PersonGruppe, Person) as a parent, so it has no children. It is also
            // a different node from (AdgangsEditor, Person).
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.PersonGruppe)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.PersonGruppe && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.PersonGruppe && (int)child.SubRightObjectType == (int)UniLockObjectType.AdgangsRettighed)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.PersonGruppe && (int)child.SubRightObjectType == (int)UniLockObjectType.Person)
                {
                    return true;
                }

                // BrugesAf is accepted under PersonGruppe, Tidstabel, SikkerhedsniveauTidstabel,
                // SpecialdagsKalender, UndtagelsesPeriode, KPunkt, DASGruppe, Area and
                // OperatorGroup. Each time it is paired with that block's own RightObjectType, and
                // it is absent from the Person, Lokalitet, Operator and Indstillinger branches.
                if ((int)child.RightObjectType == (int)UniLockObjectType.PersonGruppe && (int)child.SubRightObjectType == (int)UniLockObjectType.BrugesAf)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.PersonGruppe && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }

            }

            // (AdgangsEditor, Tidstabel) block. Its children (Tidstabel, UndtagelsesPeriode) and
            // (Tidstabel, SpecialdagsKalender) are not the areas (AdgangsEditor,
            // UndtagelsesPeriode) and (AdgangsEditor, SpecialdagsKalender). Passing those children
            // as parents returns false, because the blocks for those areas require a parent
            // RightObjectType of AdgangsEditor.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.Tidstabel)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.Tidstabel && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }

                // PeriodeType is accepted here and under UndtagelsesPeriode. These are two
                // distinct children, told apart by their RightObjectType.
                if ((int)child.RightObjectType == (int)UniLockObjectType.Tidstabel && (int)child.SubRightObjectType == (int)UniLockObjectType.PeriodeType)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Tidstabel && (int)child.SubRightObjectType == (int)UniLockObjectType.UndtagelsesPeriode)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Tidstabel && (int)child.SubRightObjectType == (int)UniLockObjectType.SpecialdagsKalender)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Tidstabel && (int)child.SubRightObjectType == (int)UniLockObjectType.BrugesAf)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Tidstabel && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }

            }

            // (AdgangsEditor, SikkerhedsniveauTidstabel) block. It accepts the same sub-types as
            // the Tidstabel block, except that NiveauSkift takes the place of PeriodeType.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.SikkerhedsniveauTidstabel)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.SikkerhedsniveauTidstabel && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.SikkerhedsniveauTidstabel && (int)child.SubRightObjectType == (int)UniLockObjectType.NiveauSkift)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.SikkerhedsniveauTidstabel && (int)child.SubRightObjectType == (int)UniLockObjectType.UndtagelsesPeriode)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.SikkerhedsniveauTidstabel && (int)child.SubRightObjectType == (int)UniLockObjectType.SpecialdagsKalender)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.SikkerhedsniveauTidstabel && (int)child.SubRightObjectType == (int)UniLockObjectType.BrugesAf)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.SikkerhedsniveauTidstabel && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }
            }

            // (AdgangsEditor, SpecialdagsKalender) block. Unlike its neighbours it has no
            // OpretSlet child, so (SpecialdagsKalender, OpretSlet) returns false here and in every
            // other block.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.SpecialdagsKalender)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.SpecialdagsKalender && (int)child.SubRightObjectType == (int)UniLockObjectType.KalenderPeriode)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.SpecialdagsKalender && (int)child.SubRightObjectType == (int)UniLockObjectType.SpecialDagNavne)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.SpecialdagsKalender && (int)child.SubRightObjectType == (int)UniLockObjectType.BrugesAf)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.SpecialdagsKalender && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }
            }

            // (AdgangsEditor, UndtagelsesPeriode) block. Task is accepted only in this block.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.UndtagelsesPeriode)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.UndtagelsesPeriode && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.UndtagelsesPeriode && (int)child.SubRightObjectType == (int)UniLockObjectType.PeriodeType)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.UndtagelsesPeriode && (int)child.SubRightObjectType == (int)UniLockObjectType.Task)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.UndtagelsesPeriode && (int)child.SubRightObjectType == (int)UniLockObjectType.BrugesAf)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.UndtagelsesPeriode && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }
            }

            // (AdgangsEditor, KPunkt) block, the largest after the root with eleven accepted
            // children. (KPunkt, DASGruppe) and (KPunkt, Person) are leaves here. They are
            // distinct from the DASGruppe and Person areas, which have blocks of their own.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.KPunkt)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.KPunkt && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.KPunkt && (int)child.SubRightObjectType == (int)UniLockObjectType.IDNummer)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.KPunkt && (int)child.SubRightObjectType == (int)UniLockObjectType.Overvaagning)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.KPunkt && (int)child.SubRightObjectType == (int)UniLockObjectType.SikkerhedsniveauSkift)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.KPunkt && (int)child.SubRightObjectType == (int)UniLockObjectType.DASGruppe)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.KPunkt && (int)child.SubRightObjectType == (int)UniLockObjectType.BrugesAf)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.KPunkt && (int)child.SubRightObjectType == (int)UniLockObjectType.Person)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.KPunkt && (int)child.SubRightObjectType == (int)UniLockObjectType.LogOpsaetning)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.KPunkt && (int)child.SubRightObjectType == (int)UniLockObjectType.InputOpsaetning)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.KPunkt && (int)child.SubRightObjectType == (int)UniLockObjectType.OutputOpsaetning)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.KPunkt && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }

            }

            // (AdgangsEditor, DASGruppe) block. None of its children, including (DASGruppe,
            // DASHieraki), is used as a parent anywhere, so the tree stops one level below this
            // area.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.DASGruppe)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.DASGruppe && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.DASGruppe && (int)child.SubRightObjectType == (int)UniLockObjectType.AlarmSetup)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.DASGruppe && (int)child.SubRightObjectType == (int)UniLockObjectType.DASHieraki)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.DASGruppe && (int)child.SubRightObjectType == (int)UniLockObjectType.BrugesAf)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.DASGruppe && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }
            }

            // (AdgangsEditor, Lokalitet) block. It accepts (Lokalitet, KPunkt) but has no BrugesAf
            // entry, so (Lokalitet, BrugesAf) returns false.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.Lokalitet)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.Lokalitet && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Lokalitet && (int)child.SubRightObjectType == (int)UniLockObjectType.LokalitetsType)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Lokalitet && (int)child.SubRightObjectType == (int)UniLockObjectType.KPunkt)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Lokalitet && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }
            }

            // (AdgangsEditor, IDCard) block with a single accepted child, (IDCard, OpretSlet).
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.IDCard)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.IDCard && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }
            }

            // (AdgangsEditor, VideoServer) block, which accepts only OpretSlet and Note.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.VideoServer)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.VideoServer && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.VideoServer && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }
            }

            // (AdgangsEditor, Area) block. StayTimeConfiguration and AntiPassbackConfiguration are
            // accepted only under Area.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.Area)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.Area && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Area && (int)child.SubRightObjectType == (int)UniLockObjectType.KPunkt)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Area && (int)child.SubRightObjectType == (int)UniLockObjectType.StayTimeConfiguration)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Area && (int)child.SubRightObjectType == (int)UniLockObjectType.AntiPassbackConfiguration)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Area && (int)child.SubRightObjectType == (int)UniLockObjectType.BrugesAf)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Area && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }
            }

            // (AdgangsEditor, Operator) block. Login is accepted only here.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.Operator)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.Operator && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Operator && (int)child.SubRightObjectType == (int)UniLockObjectType.Login)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Operator && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }
            }

            // (AdgangsEditor, OperatorGroup) block. It accepts the PersonGruppe block's sub-types
            // without Person: OpretSlet, AdgangsRettighed, BrugesAf and Note.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.OperatorGroup)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.OperatorGroup && (int)child.SubRightObjectType == (int)UniLockObjectType.OpretSlet)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.OperatorGroup && (int)child.SubRightObjectType == (int)UniLockObjectType.AdgangsRettighed)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.OperatorGroup && (int)child.SubRightObjectType == (int)UniLockObjectType.BrugesAf)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.OperatorGroup && (int)child.SubRightObjectType == (int)UniLockObjectType.Note)
                {
                    return true;
                }
            }

            // (AdgangsEditor, Indstillinger) block. Its three children are themselves parents in
            // the blocks that follow, which makes this the only branch that goes more than one
            // level below an area. Trace: (AdgangsEditor, Indstillinger) to (Indstillinger,
            // PollerService) to (PollerService, Servere) to (Servere, WebAPI). Each step returns
            // true only for the adjacent pair.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.Indstillinger)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.Indstillinger && (int)child.SubRightObjectType == (int)UniLockObjectType.ProgramSetup)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Indstillinger && (int)child.SubRightObjectType == (int)UniLockObjectType.Database)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Indstillinger && (int)child.SubRightObjectType == (int)UniLockObjectType.PollerService)
                {
                    return true;
                }
            }

            // Third level: (Indstillinger, ProgramSetup) parents children whose RightObjectType is
            // ProgramSetup. This block is reached only when the parent pair starts with
            // Indstillinger. Passing (AdgangsEditor, ProgramSetup) as the parent matches no block
            // and returns false.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.Indstillinger && (int)parent.SubRightObjectType == (int)UniLockObjectType.ProgramSetup)
            {
                // (ProgramSetup, Stamdata) is a different node from (Person, Stamdata) in the
                // Person block. The shared sub-type alone never links the two.
                if ((int)child.RightObjectType == (int)UniLockObjectType.ProgramSetup && (int)child.SubRightObjectType == (int)UniLockObjectType.Stamdata)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.ProgramSetup && (int)child.SubRightObjectType == (int)UniLockObjectType.UdfyldningAfSoegenavn)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.ProgramSetup && (int)child.SubRightObjectType == (int)UniLockObjectType.NoegleDataPinKoder)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.ProgramSetup && (int)child.SubRightObjectType == (int)UniLockObjectType.AngivelseAfBilledemappen)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.ProgramSetup && (int)child.SubRightObjectType == (int)UniLockObjectType.Language)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.ProgramSetup && (int)child.SubRightObjectType == (int)UniLockObjectType.ExternalComponents)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.ProgramSetup && (int)child.SubRightObjectType == (int)UniLockObjectType.ExternalComponentsOnvif)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.ProgramSetup && (int)child.SubRightObjectType == (int)UniLockObjectType.ExternalComponentsMilestone)
                {
                    return true;
                }
            }

            // (Indstillinger, Database) block with seven accepted children, none of which is used
            // as a parent anywhere.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.Indstillinger && (int)parent.SubRightObjectType == (int)UniLockObjectType.Database)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.Database && (int)child.SubRightObjectType == (int)UniLockObjectType.DatabaseOpsaetning)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Database && (int)child.SubRightObjectType == (int)UniLockObjectType.Backup)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Database && (int)child.SubRightObjectType == (int)UniLockObjectType.DataExchangeImport)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Database && (int)child.SubRightObjectType == (int)UniLockObjectType.DataExchangeExport)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Database && (int)child.SubRightObjectType == (int)UniLockObjectType.VedligeholdDatabasen)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Database && (int)child.SubRightObjectType == (int)UniLockObjectType.ToemDatabasen)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.Database && (int)child.SubRightObjectType == (int)UniLockObjectType.LogDBCleanup)
                {
                    return true;
                }
            }

            // (Indstillinger, PollerService) block. Of its seven children, only (PollerService,
            // Servere) is itself a parent, in the next block.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.Indstillinger && (int)parent.SubRightObjectType == (int)UniLockObjectType.PollerService)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.PollerService && (int)child.SubRightObjectType == (int)UniLockObjectType.Administrer)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.PollerService && (int)child.SubRightObjectType == (int)UniLockObjectType.PollerUserAccount)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.PollerService && (int)child.SubRightObjectType == (int)UniLockObjectType.Polling)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.PollerService && (int)child.SubRightObjectType == (int)UniLockObjectType.EkstraArbejdsstationer)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.PollerService && (int)child.SubRightObjectType == (int)UniLockObjectType.RunningPrograms)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.PollerService && (int)child.SubRightObjectType == (int)UniLockObjectType.Sommertid)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.PollerService && (int)child.SubRightObjectType == (int)UniLockObjectType.Servere)
                {
                    return true;
                }
            }

            // Deepest level in the table: (PollerService, Servere) accepts (Servere, WebAPI) and
            // (Servere, WebKontrol). These are leaves that share their sub-types with the root
            // children (AdgangsEditor, WebAPI) and (AdgangsEditor, WebKontrol).
            if ((int)parent.RightObjectType == (int)UniLockObjectType.PollerService && (int)parent.SubRightObjectType == (int)UniLockObjectType.Servere)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.Servere && (int)child.SubRightObjectType == (int)UniLockObjectType.WebAPI)
                {
                    return true;
                }

                if ((int)child.RightObjectType == (int)UniLockObjectType.Servere && (int)child.SubRightObjectType == (int)UniLockObjectType.WebKontrol)
                {
                    return true;
                }
            }

            // (AdgangsEditor, AlarmOverviewWindow) block, placed after the Indstillinger branch.
            // Because each block is keyed on a different parent pair, where it sits does not
            // change the result. Its first child repeats the area name as its sub-type,
            // (AlarmOverviewWindow, AlarmOverviewWindow). That child is still distinct from the
            // parent, whose RightObjectType is AdgangsEditor.
            if ((int)parent.RightObjectType == (int)UniLockObjectType.AdgangsEditor && (int)parent.SubRightObjectType == (int)UniLockObjectType.AlarmOverviewWindow)
            {
                if ((int)child.RightObjectType == (int)UniLockObjectType.AlarmOverviewWindow && (int)child.SubRightObjectType == (int)UniLockObjectType.AlarmOverviewWindow)
                {
                    return true;
                }
                if ((int)child.RightObjectType == (int)UniLockObjectType.AlarmOverviewWindow && (int)child.SubRightObjectType == (int)UniLockObjectType.AfstilleSkaermAlarmer)
                {
                    return true;
                }
            }

            // Reached in three cases: the parent pair has no block, the parent matched a block but
            // the child passed none of its tests, or the child's RightObjectType differs from the
            // parent's SubRightObjectType, which no test accepts.
            return false;
        }
    }

}
