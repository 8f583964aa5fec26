/*
 * Declares callbacks that receive a node object or a catalogue component.
 */
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.SpecTransaction
{
    public delegate void dNodeObjectChanged(NodeObject obj);
    public delegate void dShowScom(CatalogueComponent scom);
}
