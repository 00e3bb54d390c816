/*
 * Chooses the icon shown beside an SQL completion item from the kind of database object it stands
 * for. The choice is made once, in the constructor, and GetImageSource returns that same image
 * every time. Schemas, tables, views and columns each get a resource image, and columns are
 * further split by their category. Null, or any other kind of object, gives no image.
 */
using DaldaTra.SQL;
using DaldaTra.Database;
using DaldaTra.SQLEditor.Properties;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt;
using System.Drawing;


namespace DaldaTra.SQLEditor
{
    public class SQLCompletionImageSourceProvider : IImageSourceProvider
    {
        /// <summary>
        /// Set only in the constructor; null means the completion item is drawn without an icon.
        /// </summary>
        private System.Drawing.Image _image;


        public SQLCompletionImageSourceProvider(object obj)
        {
            if (obj == null)
            {
                _image = null;
            }
            else if (obj is clsSchema)
            {
                _image = Resources.db_schema;
            }
            else if (obj is clsTable)
            {
                // Views are clsTable objects too, so IsView is what separates the view icon from
                // the table icon.
                if (((clsTable)obj).IsView)
                {
                    _image = Resources.db_view;
                }
                else
                {
                    _image = Resources.db_table;
                }
            }
            else if (obj is clsColumn)
            {
                switch (((clsColumn)obj).Category)
                {
                    case ColumnCategoryEnum.dateAndTime:
                        _image = Resources.db_column_date;
                        break;

                    // Logical and numeric columns share one icon.
                    case ColumnCategoryEnum.logical:
                    case ColumnCategoryEnum.numeric:
                        _image = Resources.db_column_numeric;
                        break;

                    case ColumnCategoryEnum.text:
                        _image = Resources.db_column_text;
                        break;

                    case ColumnCategoryEnum.other:
                        _image = Resources.db_column_other;
                        break;

                    // Any category outside the five handled above leaves the item without an icon.
                    default:
                        _image = null;
                        break;
                }
            }
            else
            {
                _image = null;
            }
        }


        public Image GetImageSource()
        {
            return _image;
        }
    }
}
