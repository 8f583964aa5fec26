/*
 * Keeps an editor form in step with its element model through the model's ChangeMonitor. The
 * handler is subscribed when the form is constructed with a model and removed when it closes. On a
 * change notification the form closes if its element was deleted, otherwise rebuilds the model
 * from source and refreshes the view. Saving copies view to model, writes with monitoring switched
 * off, and then, unless the form is about to quit, rebuilds the model and switches to Edit.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    /// <summary>
    /// 带有“自动追踪机制的”元素模型编辑器
    /// </summary>
    public class Form_ElementModelEditor : Form_Editor
    {
        /// <summary>
        /// No model is set yet, so ActivateChangeMonitor finds a null ElementModel and subscribes
        /// nothing.
        /// </summary>
        protected Form_ElementModelEditor()
        {
            ActivateChangeMonitor();
        }

        protected Form_ElementModelEditor(Object theElementModel)
        {
            Model = theElementModel;
            ActivateChangeMonitor();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            DeactivateChangeMonitor();
        }

        protected sealed override void SaveWork(bool wouldQuitAfterSaved)
        {
            UpdateModelByView();
            bool saveSuccessfully = false;
            // Monitoring is paused while writing, so changes made by this save are not reported
            // back to this form's own ElementsChanged handler.
            this.ElementModel.ChangeMonitor.Activity = false;
            if (WorkMode == WorkMode.Create)
            {
                saveSuccessfully = this.ElementModel.CreateToSource();
            }
            else
            {
                saveSuccessfully = this.ElementModel.SaveToSource();
            }
            this.ElementModel.ChangeMonitor.Activity = true;

            // When the form is about to quit, the rebuild is skipped because the view will not be
            // shown again.
            if (saveSuccessfully && !wouldQuitAfterSaved)
            {
                RebuildModelOnSourceChangedAndUpdateView();
            }
        }

        #region 自动追踪机制相关
        private void ActivateChangeMonitor()
        {
            if (this.ElementModel != null
            && this.ElementModel.ChangeMonitor != null)
            {
                this.ElementModel.ChangeMonitor.Activity = true;
                this.ElementModel.ChangeMonitor.ElementsChanged += new ElementsChangedEventHandler(ElementModel_ElementsChanged);
            }
        }

        private void DeactivateChangeMonitor()
        {
            if (this.ElementModel == null
            || this.ElementModel.ChangeMonitor == null)
            {
                return;
            }
            this.ElementModel.ChangeMonitor.Activity = false;
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method.
            this.ElementModel.ChangeMonitor.ElementsChanged -= new ElementsChangedEventHandler(ElementModel_ElementsChanged);
        }

        private void ElementModel_ElementsChanged(Object sender, ElementsChangedEventArg e)
        {
            // Deleted closes the form, NoChange is ignored, and any other status rebuilds the
            // model from source.
            ElementChangeStatus myChangeStatus = this.ElementModel.GetChangeStatus(e.ChangedResult);
            switch (myChangeStatus)
            {
                case ElementChangeStatus.Deleted:
                    this.Close();
                    break;
                case ElementChangeStatus.NoChange:
                    break;
                default:
                    BuildModelAndUpdateView();
                    break;
            }
        }

        private void BuildModelAndUpdateView()
        {
            this.ElementModel.BuildFromSource();
            UpdateViewByModel();
        }

        private void RebuildModelOnSourceChangedAndUpdateView()
        {
            this.ElementModel.RebuildOnSourceChanged();
            WorkMode = WorkMode.Edit;//当前模型一定和图中是高度一致的，所以这里切换为EditMode
            UpdateViewByModel();
        }
        #endregion

        protected AbstractElementModel ElementModel
        {
            get { return Model as AbstractElementModel; }
        }
    }
}
