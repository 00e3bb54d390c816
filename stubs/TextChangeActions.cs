// Stand-in for the Actipro SyntaxEditor text change actions, which no registry here serves.
using System;
using ActiproSoftware.Text;

namespace ActiproSoftware.UI.WinForms.Controls.SyntaxEditor
{
    public class EditorViewTextChangeActions : IEditorViewTextChangeActions
    {
        private readonly EditorView _view;

        public EditorViewTextChangeActions(EditorView view)
        {
            _view = view;
        }

        public void ConvertTabsToSpaces() => throw new NotImplementedException();
        public void ConvertSpacesToTabs() => throw new NotImplementedException();
        public void TrimAllTrailingWhitespace() => throw new NotImplementedException();
        public void CommentLines() => throw new NotImplementedException();
        public void UncommentLines() => throw new NotImplementedException();
        public void Indent() => throw new NotImplementedException();
        public void Outdent() => throw new NotImplementedException();
        public void ChangeCharacterCasing(ActiproSoftware.Text.CharacterCasing casing) => throw new NotImplementedException();
    }
}
