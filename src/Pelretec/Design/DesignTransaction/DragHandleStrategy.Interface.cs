/*
 * Two-step contract: Modify applies a state, ModifyNext propagates to neighbours.
 */
namespace Pelretec.Design.DesignTransaction
{
    interface DragHandleStrategy
    {
        void Modify(ModifyState state);
        void ModifyNext();
       
    }
    
}
