/*
 * Tests how type metadata and type utilities behave for built-in SQL types, and how a subclass
 * placed in the static TypeMetadataFactory.Instance, or a TypeUtilities subclass, adds a custom
 * type code. Built-in types are checked for precision, scale, sign, source, names, byte and column
 * sizes, and the mappings to and from framework types. The custom-type test swaps the shared
 * factory instance and puts it back to null in a finally block so later tests see the default
 * factory again.
 */
using System;
using Renbevia.DotNetDSI;
using Renbevia.DotNetDSI.DataEngine;
using Renbevia.DotNetDSI.Generic;
using Xunit;

namespace Renbevia.DotNetDSI.Tests
{
    public class TypeTests
    {
        /// <summary>
        /// Supplies metadata for code 2000 only; returning null for any other code is how the
        /// factory learns the type is unknown and raises a DSIException.
        /// </summary>
        private class CustomTypes : TypeMetadataFactory
        {
            protected override TypeMetadata CreateCustomTypeMetadata(ushort type, TypeMetadata.SourceType source)
            {
                return type == 2000 ? new TypeMetadata((SqlType)2000, "POINT", 0, 0, 16, source) : null;
            }
        }

        /// <summary>
        /// Gives code 2000 a 16-byte size and passes every other code to the base class, which
        /// throws for codes it does not know.
        /// </summary>
        private class CustomSizes : TypeUtilities
        {
            protected override int GetCustomSizeInBytes(int type)
            {
                return type == 2000 ? 16 : base.GetCustomSizeInBytes(type);
            }
        }

        [Fact]
        public void BuiltInTypesCarryTheirPrecisionScaleSignAndSource()
        {
            Assert.True(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer).IsSigned);
            // Passing false asks for the unsigned variant of the type.
            Assert.False(TypeMetadataFactory.CreateTypeMetadata(SqlType.BigInt, false).IsSigned);
            TypeMetadata dec = TypeMetadataFactory.CreateTypeMetadata(SqlType.Decimal);
            Assert.Equal(TypeMetadata.TN_DECIMAL, dec.TypeName);
            Assert.Equal(38, dec.Precision);
            Assert.Equal(0, dec.Scale);
            // A timestamp gets precision 6 by default, but 7 when the source is Application.
            Assert.Equal(6, TypeMetadataFactory.CreateTypeMetadata(SqlType.Type_Timestamp).Precision);
            TypeMetadata app = TypeMetadataFactory.CreateTypeMetadata(SqlType.Type_Timestamp, TypeMetadata.SourceType.Application);
            Assert.Equal(7, app.Precision);
            Assert.Equal(TypeMetadata.SourceType.Application, app.Source);
            TypeMetadata interval = TypeMetadataFactory.CreateTypeMetadata(SqlType.Interval_Day_To_Second);
            // Interval day-to-second keeps a leading precision of 2 in LengthOrIntervalPrecision
            // and a fractional-seconds precision of 6 in Precision.
            Assert.Equal(2, interval.LengthOrIntervalPrecision);
            Assert.Equal(6, interval.Precision);
            // DateTime is the verbose category code, not a concrete type, so the factory refuses
            // it.
            Assert.Throws<DSIException>(() => TypeMetadataFactory.CreateTypeMetadata(SqlType.DateTime));
        }

        [Fact]
        public void CustomTypesComeFromTheInstanceAndUnknownOnesAreInvalid()
        {
            // Instance is static state shared by every caller of the factory, so it must be reset
            // afterwards.
            TypeMetadataFactory.Instance = new CustomTypes();
            try
            {
                // Both the static SqlType overload and the instance method taking a numeric code
                // reach the custom factory.
                Assert.Equal("POINT", TypeMetadataFactory.CreateTypeMetadata((SqlType)2000).TypeName);
                Assert.Equal("POINT", TypeMetadataFactory.Instance.CreateTypeMetadata(2000).TypeName);
                DSIException error = Assert.Throws<DSIException>(() => TypeMetadataFactory.CreateTypeMetadata((SqlType)2001));
                // The message carries the rejected numeric code.
                Assert.Equal("Invalid SQL type: 2001.", error.Message);
                Assert.Throws<DSIException>(() => TypeMetadataFactory.Instance.CreateTypeMetadata(70000));
                Assert.Equal(16, new CustomSizes().GetSizeInBytes(2000));
                Assert.Throws<DSIException>(() => new CustomSizes().GetSizeInBytes(2001));
            }
            finally
            {
                TypeMetadataFactory.Instance = null;
            }
        }

        [Fact]
        public void TypeUtilitiesClassifyNameAndSizeTypes()
        {
            Assert.True(TypeUtilities.IsCharacterOrBinaryType(SqlType.WLongVarChar));
            Assert.True(TypeUtilities.IsApproximateNumericType(SqlType.Real));
            // DateTime is a verbose category, so it is not classed as a date-time type itself.
            Assert.False(TypeUtilities.IsDateTimeType(SqlType.DateTime));
            Assert.True(TypeUtilities.IsIntervalType(SqlType.Interval_Minute_To_Second));
            // Every concise interval maps to the verbose Interval code, and a concise date maps to
            // DateTime.
            Assert.Equal(SqlType.Interval, TypeUtilities.GetVerboseTypeFromConciseType(SqlType.Interval_Year));
            Assert.Equal(SqlType.DateTime, TypeUtilities.GetVerboseTypeFromConciseType(SqlType.Type_Date));
            Assert.Equal((short)DSIInterval.CD_DAY_TO_SECOND, TypeUtilities.GetIntervalCodeFromConciseType(SqlType.Interval_Day_To_Second));
            Assert.Equal("INTERVAL DAY TO SECOND", TypeUtilities.GetTypeName(SqlType.Interval_Day_To_Second));
            // Only concise types have names; the verbose Interval code throws.
            Assert.Throws<DSIException>(() => TypeUtilities.GetTypeName(SqlType.Interval));

            var utilities = new TypeUtilities();
            Assert.Equal(8, utilities.GetSizeInBytes((int)SqlType.BigInt));
            Assert.Equal(16, utilities.GetSizeInBytes((int)SqlType.Type_Timestamp));
            // A variable-length type has no fixed byte size, so GetSizeInBytes throws.
            Assert.Throws<DSIException>(() => utilities.GetSizeInBytes((int)SqlType.VarChar));
            // 26 is 19 characters for the date and time, one for the point and 6 fractional
            // digits.
            Assert.Equal(26, utilities.GetColumnSize(TypeMetadataFactory.CreateTypeMetadata(SqlType.Type_Timestamp)));
            Assert.Equal(18, utilities.GetColumnSize(TypeMetadataFactory.CreateTypeMetadata(SqlType.Interval_Day_To_Second)));
            // The largest unsigned 64-bit value, 18446744073709551615, has 20 digits.
            Assert.Equal(20, utilities.GetColumnSize(TypeMetadataFactory.CreateTypeMetadata(SqlType.BigInt, false)));

            bool isSigned;
            // The out parameter reports the sign separately, so uint maps to Integer with isSigned
            // false.
            Assert.Equal((int)SqlType.Integer, utilities.GetSqlType(typeof(uint), out isSigned));
            Assert.False(isSigned);
            Assert.Equal((int)SqlType.Interval_Year_To_Month, utilities.GetSqlType(typeof(DSIMonthSpan)));
            // A framework type with no SQL mapping throws.
            Assert.Throws<DSIException>(() => utilities.GetSqlType(typeof(Uri)));
            Assert.Equal(typeof(uint), utilities.GetFrameworkType((int)SqlType.Integer, false));
            // The signed flag selects between the unsigned and signed framework type for Integer,
            // and interval types map to TimeSpan.
            Assert.Equal(typeof(TimeSpan), utilities.GetFrameworkType((int)SqlType.Interval_Hour, true));
            Assert.False(utilities.IsBestMatch((int)SqlType.Char));
            Assert.True(utilities.IsBestMatch((int)SqlType.Integer));
        }
    }
}
