using System;
using System.Text;

namespace Melvitia.StringUtils
{
    /// <summary>
    /// Line-wise appends for multi-line texts such as stack traces and nested reports.
    /// </summary>
    public static class StringBuilderExtensions
    {
        private static readonly string[] NEW_LINES = { "\r\n", "\n" };

        /// <summary>
        /// Appends each line of text prefixed with indent spaces and ended by a new line; a final
        /// new line of the text adds no empty line. Null or empty text appends one empty line.
        /// </summary>
        public static StringBuilder AppendTextWithIndent( this StringBuilder sb, string text, int indent = 2 )
        {
            if( string.IsNullOrEmpty( text ) ) return sb.AppendLine();

            var lines = text.Split( NEW_LINES, StringSplitOptions.None );
            var count = text.EndsWith( "\n" ) ? lines.Length - 1 : lines.Length;
            var prefix = new string( ' ', indent );

            for( var i = 0; i < count; i++ )
                sb.Append( prefix ).AppendLine( lines[i] );

            return sb;
        }

        /// <summary>
        /// Appends prefix and text and a new line; later lines of the text are indented by the
        /// prefix's width.
        /// </summary>
        public static StringBuilder AppendListItem( this StringBuilder sb, string prefix, string text )
        {
            var lines = ( text ?? string.Empty ).Split( NEW_LINES, 2, StringSplitOptions.None );
            sb.Append( prefix ).AppendLine( lines[0] );

            if( lines.Length > 1 && lines[1] != string.Empty )
                sb.AppendTextWithIndent( lines[1], ( prefix ?? string.Empty ).Length );

            return sb;
        }
    }
}
