/*
 * Checks that four enum lookup tables answer for every member of their enums, and that the
 * StringBuilder helpers split text into lines and indent or prefix each one.
 */
using System;
using System.Text;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;
using Melvitia.StringUtils;
using Xunit;

namespace Melvitia.Exceptions.Tests
{
    public class LookupTests
    {
        [Fact]
        public void EveryTable_AnswersForEveryValueOfItsEnum()
        {
            // Each sense must give non-blank text; the enum value is the failure message, so the
            // failing member is named.
            foreach( var sense in Enum.GetValues<ExcSenseEnum>() )
                Assert.False( string.IsNullOrWhiteSpace( ExcSenseToString.Instance[sense] ), sense.ToString() );

            // Each type must map to a defined sense member.
            foreach( var type in Enum.GetValues<ExcTypeEnum>() )
                Assert.True( Enum.IsDefined( ExcTypeToSense.Instance[type] ), type.ToString() );

            // Each error maps to the sense named after it.
            foreach( var error in Enum.GetValues<DevCommErrorEnum>() )
                Assert.Equal( error == DevCommErrorEnum.NotAvailable ? "NotAvailable" : "CommServiceDevCommExc_" + error, DevCommErrorToSense.Instance[error].ToString() );

            foreach( var error in Enum.GetValues<OperationErrorEnum>() )
                Assert.Equal( error == OperationErrorEnum.NotAvailable ? "NotAvailable" : "CommServiceOpExc_" + error, OperationErrorToSense.Instance[error].ToString() );
        }

        [Fact]
        public void StringBuilderExtensions_IndentEveryLine()
        {
            var NL = Environment.NewLine;

            // Both "\r\n" and "\n" end a line, and each line is written with Environment.NewLine
            // and a two-space indent.
            Assert.Equal( "  a" + NL + "  b" + NL, new StringBuilder().AppendTextWithIndent( "a\r\nb\n" ).ToString() );
            // Null text with an indent of 4 still writes a single bare newline and no spaces.
            Assert.Equal( NL, new StringBuilder().AppendTextWithIndent( null, 4 ).ToString() );
            // The prefix goes before the first line only; later lines get spaces matching its
            // width, here two.
            Assert.Equal( "- a" + NL + "  b" + NL, new StringBuilder().AppendListItem( "- ", "a\nb\n" ).ToString() );
        }
    }
}
