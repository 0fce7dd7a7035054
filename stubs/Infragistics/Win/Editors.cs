// Stand-in for the Infragistics.Win embeddable editors (EmbeddableEditorBase, ColorPickerEditor, the editor
// owner settings): editors that a grid column shows its cells with; they keep the value being edited.
using System;

namespace Infragistics.Win
{
    public class DefaultEditorOwnerSettings
    {
        public Type DataType { get; set; }
    }

    public class DefaultEditorOwner
    {
        public DefaultEditorOwner(DefaultEditorOwnerSettings settings) { }
    }

    public abstract class EmbeddableEditorBase
    {
        protected EmbeddableEditorBase() { }
        protected EmbeddableEditorBase(DefaultEditorOwner owner) { }
        /// <summary>The value being edited.</summary>
        public virtual object Value { get; set; }
    }

    public class ColorPickerEditor : EmbeddableEditorBase
    {
        public ColorPickerEditor() { }
        public ColorPickerEditor(DefaultEditorOwner owner) : base(owner) { }
    }
}
