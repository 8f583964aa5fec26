/*
 * Turns a selection of tree nodes into one delete transaction for every Spco beneath it. The
 * constructor runs the whole chain at once. GetSpcoList walks each selected node down to its Spco
 * objects, GroupSpcoBySpec buckets them by owning Spec, and CreateTransaction replaces m_trans
 * with a ComboMultiTransaction holding one delete per Spco, which callers read through Trans. Any
 * exception in that chain is reported through ApplicationService and swallowed, so Trans may still
 * be ComboMultiTransaction.Empty or only partly filled. CreateSpecRecycleBin finds or builds a
 * recycle-bin Spec and Sele for a spec and appends their create operations to the same m_trans.
 */
using System;
using System.Collections.Generic;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using System.Windows.Forms;

namespace Pelretec.SpecTransaction.EditService
{
    public class SpecRecycleBin
    {
        private const string RECYCLE_SPEC_NAME = "/*RecycleBin";

        /// <summary>
        /// Starts as Empty so Trans is never null, even when Initialize throws before
        /// CreateTransaction runs.
        /// </summary>
        private ComboMultiTransaction m_trans = ComboMultiTransaction.Empty;

        public SpecRecycleBin(List<NodeObject> nodesToDelete)
        {
            Initialize(nodesToDelete);
        }

        public ComboMultiTransaction Trans
        {
            get { return m_trans; }
        }

        private void Initialize(List<NodeObject> nodesToDelete)
        {
            try
            {
                List<Spco> listSpcos = this.GetSpcoList(nodesToDelete);
                Dictionary<Spec, List<Spco>> dicSpecToSpcoList = this.GroupSpcoBySpec(listSpcos);
                this.CreateTransaction(dicSpecToSpcoList);
            }
            catch (Exception exc)
            {
                ApplicationService.WriteMessageOfException(exc);
            }
        }

        private List<Spco> GetSpcoList(List<NodeObject> nodesToDelete)
        {
            List<Spco> spcosToDelete = new List<Spco>();

            foreach (NodeObject obj in nodesToDelete)
            {
                this.RecursionGetSpcoList(obj, spcosToDelete);
            }

            return spcosToDelete;
        }

        /// <summary>
        /// Searches depth-first: a Spco is collected and its own children are not visited, while
        /// any other node is searched through SubObjects, and null entries are skipped. For
        /// example, a selected Spec holding Spco A and B yields [A, B]. The list is not
        /// de-duplicated, so a Spco reached from two selected nodes appears twice.
        /// </summary>
        private void RecursionGetSpcoList(NodeObject obj, List<Spco> spcosToDelete)
        {
            if (obj == null)
            {
                return;
            }

            if (obj is Spco)
            {
                spcosToDelete.Add((Spco)obj);
                return;
            }

            foreach (NodeObject node in obj.SubObjects)
            {
                this.RecursionGetSpcoList(node, spcosToDelete);
            }
        }

        /// <summary>
        /// Spco objects whose GetOwnerSpec returns null are dropped here and never reach the
        /// transaction. Each Spec gets one list, created the first time it is seen, and its Spco
        /// objects keep their input order within it.
        /// </summary>
        private Dictionary<Spec, List<Spco>> GroupSpcoBySpec(List<Spco> spcosToDelete)
        {
            Dictionary<Spec, List<Spco>> dicSpecToSpcoList = new Dictionary<Spec, List<Spco>>();

            foreach (Spco spco in spcosToDelete)
            {
                Spec spec = spco.GetOwnerSpec();

                if (spec != null)
                {
                    List<Spco> listSpco = null;
                    dicSpecToSpcoList.TryGetValue(spec, out  listSpco);

                    if (listSpco == null)
                    {
                        listSpco = new List<Spco>();
                        dicSpecToSpcoList.Add(spec, listSpco);
                    }

                    listSpco.Add(spco);
                }
            }

            return dicSpecToSpcoList;
        }

        /// <summary>
        /// A fresh transaction replaces the Empty one, and deletes are added spec by spec,
        /// following the grouping built above.
        /// </summary>
        private void CreateTransaction(Dictionary<Spec, List<Spco>> dicSpecToSpcoList)
        {
            m_trans = new ComboMultiTransaction();
            foreach (KeyValuePair<Spec, List<Spco>> item in dicSpecToSpcoList)
            {
                foreach (Spco spco in item.Value)
                {
                    m_trans.AddDelete(spco);
                }
            }
        }

        /// <summary>
        /// Looks among the sub-objects of spec.Owner for a Spec named RECYCLE_SPEC_NAME. Inside it,
        /// a Sele named like spec is reused as it is; otherwise a new one is attached, given ids,
        /// and queued as an import, save-only create under that Spec. With no matching Spec, a new
        /// recycle Spec carrying a new Sele is made instead.
        /// </summary>
        private Sele CreateSpecRecycleBin(Spec spec)
        {
            Pelretec.FrameWork.BaseType.StdSubList owner = spec.Owner.SubObjects;
            foreach (NodeObject node in owner)
            {
                // The first matching Spec ends the search, whether or not it already holds a
                // suitable Sele.
                if (node is Spec && node.Name != null && node.Name == RECYCLE_SPEC_NAME)
                {
                    foreach (NodeObject child in node.SubObjects)
                    {
                        if (child is Sele && child.Name == spec.Name)
                        {
                            return (Sele)child;
                        }
                    }

                    Sele sele = new Sele();
                    sele.Name = spec.Name;
                    sele.Description = string.Format("Recycle bin of {0}", spec.GetNavigationName());
                    sele.Tanswer = spec.Name;
                    sele.Question = string.Empty;

                    node.AddSub(sele);

                    node.Accessor.BuildObjectsId(sele);

                    MultiCreateOperate ope = new MultiCreateOperate();
                    ope.IsImport = true;
                    ope.SaveOnly = true;
                    ope.Add(sele, node);
                    m_trans.Add(ope);
                    return sele;
                }
            }

            Spec recycleSpec = new Spec();
            recycleSpec.Name = "*RecycleBin";
            recycleSpec.Description = "Recycle bin of deleted spco in this SPWL";
            recycleSpec.Purpose = "Recycle bin";

            recycleSpec.Question = "Spec";

            Sele binSele = new Sele();
            binSele.Name = spec.Name;
            binSele.Description = string.Format("Recycle bin of {0}", spec.GetNavigationName());
            binSele.Tanswer = spec.Name;
            binSele.Question = string.Empty;

            // The new Sele is created through its parent recycleSpec, so only recycleSpec is added to
            // the operation.
            spec.Owner.AddSub(recycleSpec);
            recycleSpec.AddSub(binSele);
            // Ids are built only after both objects are attached to the tree, and then a single
            // create for recycleSpec under spec.Owner is queued.
            spec.Accessor.BuildObjectsId(recycleSpec);

            MultiCreateOperate specOpe = new MultiCreateOperate();
            specOpe.IsImport = true;
            specOpe.SaveOnly = true;
            specOpe.Add(recycleSpec, spec.Owner);

            m_trans.Add(specOpe);
            return binSele;
        }
    }
}
