/*
 * Base view model for an inspector panel: it holds an inspector kind and an IsOpen flag, and
 * listens on Messager for InspectorChanged messages so that only the inspector whose kind matches
 * the message payload is open.
 */
using System;
using System.Windows;

using AlhenaUINet.Wrapper;
using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;
using Renderer;

namespace AlhenaUINet.ViewModel.Inspectors
{
    public class VMBaseInspector : VMBase
    {
        public Renderer.WEInspectorKind InspectorType { get; set; }

        private bool _IsOpen;
        public virtual bool IsOpen 
        { 
            get { return (_IsOpen); }
            set
            {
                _IsOpen = value;
                OnPropertyChanged("IsOpen");
            }
        }

        public override void Initialise()
        {
            base.Initialise();
            IsOpen = false;
            // Payloads that are not a WEInspectorKind leave IsOpen unchanged; the handler reads
            // InspectorType when a message arrives, so subclasses may set it after this call.
            Messager<EActionType>.Subscribe(EActionType.InspectorChanged, this, delegate(MessagerArg<EActionType> arg)
            {
                if (arg.Arg is WEInspectorKind)
                {
                    if ((WEInspectorKind)arg.Arg != InspectorType)
                    {
                        IsOpen = false;
                    }
                    else
                    {
                        IsOpen = true;
                    }
                }
            });
        }

        public override void Dispose()
        {
            base.Dispose();
            Messager<EActionType>.Unsubscribe(EActionType.InspectorChanged, this);
        }
    }
}
