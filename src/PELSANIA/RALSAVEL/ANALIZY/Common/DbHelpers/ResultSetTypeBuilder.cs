/*
 * Builds a runtime class from the column list of a stored procedure's first result set, so that
 * rows of that result can be held and displayed as typed objects. BuildResultSetType first gets an
 * empty public type from GetTypeBuilder, which marks it with XPO's NonPersistent attribute. It
 * then adds one property per column through CreateProperty, which asks GetPropertyType for the CLR
 * type and CreateDisplayAttribute for the Display metadata. Finally it creates the finished type.
 */
using DevExpress.Xpo.DB;
using System;
using System.Reflection;
using System.Reflection.Emit;
using DevExpress.Xpo;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace PELSANIA.RALSAVEL.ANALIZY.Common.DbHelpers
{
    /// <summary>
    /// Stateless helper; every call to BuildResultSetType produces a separate new type.
    /// </summary>
    public static class ResultSetTypeBuilder
    {
        /// <summary>
        /// Tworzy dynamicznie nowy typ z definicji procedury
        /// </summary>
        public static Type BuildResultSetType(DBStoredProcedure storedProcedure)
        {
            TypeBuilder t = GetTypeBuilder();

            // Only the first result set is read; columns become properties in the order the
            // procedure returned them.
            foreach (DBNameTypePair column in storedProcedure.ResultSets.FirstOrDefault().Columns)
            {
                CreateProperty(t, column);
            }

            // CreateType seals the definition; the returned Type can be instantiated, but the
            // builder can no longer be changed.
            return t.CreateType();
        }

        /// <summary>
        /// Tworzy dynamicznie definicję nowego typu
        /// </summary>
        private static TypeBuilder GetTypeBuilder()
        {
            // The name is fixed, but each call defines its own dynamic assembly, so repeated
            // builds do not collide on the type name. AssemblyBuilderAccess.Run keeps the assembly
            // in memory only.
            string typeName = "MyDynamicType";
            var assemblyName = new AssemblyName(typeName);
            var typeSignature = typeName;
            AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule("MainModule");
            TypeBuilder t = moduleBuilder.DefineType(typeSignature, TypeAttributes.BeforeFieldInit | TypeAttributes.AutoClass | TypeAttributes.Public);



            // Putting NonPersistent on the generated class keeps XPO from treating it as a stored
            // class.
            CustomAttributeBuilder customAttributeBuilder = new CustomAttributeBuilder(typeof(NonPersistentAttribute).GetConstructor(Type.EmptyTypes), new object[] { });
            t.SetCustomAttribute(customAttributeBuilder);

            return t;
        }

        /// <summary>
        /// Tworzy właściwość w dynamicznie generowanej klasie.
        /// </summary>
        private static void CreateProperty(TypeBuilder tb, DBNameTypePair column)
        {
            var propertyName = column.Name;
            var propertyType = GetPropertyType(column);

            // Each column gets a private backing field prefixed with an underscore; for a column
            // "Amount" this gives field "_Amount", property "Amount" and accessors "get_Amount"
            // and "set_Amount".
            FieldBuilder field = tb.DefineField(
                "_" + propertyName,
                propertyType,
                FieldAttributes.Private);

            PropertyBuilder property= tb.DefineProperty(
                propertyName,
                PropertyAttributes.HasDefault,
                propertyType,
                null );
            property.SetCustomAttribute(CreateDisplayAttribute(propertyName));

            // The getter and the setter share these attributes; SpecialName marks them as property
            // accessors.
            MethodAttributes getSetAttr =
                MethodAttributes.Family | MethodAttributes.SpecialName
                | MethodAttributes.HideBySig | MethodAttributes.FamANDAssem;

            MethodBuilder currGetPropMthdBldr = tb.DefineMethod(
                "get_" + propertyName,
                getSetAttr,
                propertyType,
                Type.EmptyTypes);
            ILGenerator currGetIL = currGetPropMthdBldr.GetILGenerator();
            // Getter body: push this, load the backing field and return it.
            currGetIL.Emit(OpCodes.Ldarg_0);
            currGetIL.Emit(OpCodes.Ldfld, field);
            currGetIL.Emit(OpCodes.Ret);

            MethodBuilder currSetPropMthdBldr = tb.DefineMethod(
                "set_" + propertyName,
                 getSetAttr,
                null,
                new Type[] { propertyType });
            ILGenerator currSetIL = currSetPropMthdBldr.GetILGenerator();

            Label modifyProperty = currSetIL.DefineLabel();
            Label exitSet = currSetIL.DefineLabel();

            currSetIL.MarkLabel(modifyProperty);
            // Setter body: push this, push the incoming value and store it in the backing field;
            // nothing else happens on assignment.
            currSetIL.Emit(OpCodes.Ldarg_0);
            currSetIL.Emit(OpCodes.Ldarg_1);
            currSetIL.Emit(OpCodes.Stfld, field);

            currSetIL.Emit(OpCodes.Nop);
            currSetIL.MarkLabel(exitSet);
            currSetIL.Emit(OpCodes.Ret);

            // Binding the accessors to the property is what lets reflection and binding read and
            // write it. Without this step the property has no get or set.
            property.SetGetMethod(currGetPropMthdBldr);
            property.SetSetMethod(currSetPropMthdBldr);
        }

        /// <summary>
        /// Maps an XPO column type to its CLR type; Unknown is not listed and reaches the
        /// default branch.
        /// </summary>
        private static Type GetPropertyType(DBNameTypePair column)
        {
            switch (column.Type)
            {
                case DBColumnType.Boolean:
                    return typeof(Boolean);
                case DBColumnType.Byte:
                    return typeof(Byte);
                case DBColumnType.SByte:
                    return typeof(SByte);
                case DBColumnType.Char:
                    return typeof(Char);
                case DBColumnType.Decimal:
                    return typeof(Decimal);
                case DBColumnType.Double:
                    return typeof(Double);
                case DBColumnType.Single:
                    return typeof(Single);
                case DBColumnType.Int32:
                    return typeof(Int32);
                case DBColumnType.UInt32:
                    return typeof(UInt32);
                case DBColumnType.Int16:
                    return typeof(Int16);
                case DBColumnType.UInt16:
                    return typeof(UInt16);
                case DBColumnType.Int64:
                    return typeof(Int64);
                case DBColumnType.UInt64:
                    return typeof(UInt64);
                case DBColumnType.String:
                    return typeof(String);
                case DBColumnType.DateTime:
                    return typeof(DateTime);
                case DBColumnType.ByteArray:
                    return typeof(Byte[]);
                case DBColumnType.Guid:
                    return typeof(Guid);
                default:
                    // The message names the column and its type. Any column that hits this branch
                    // aborts building the whole type.
                    throw new Exception($"Kolumna '{column.Name}' ma nieobsługiwany typ danych '{column.Type}'");
            }
        }

        /// <summary>
        /// The parameterless constructor is used and both values are set as named properties. For
        /// column "Total" this gives the equivalent of [Display(Name = "Total", AutoGenerateField =
        /// true)].
        /// </summary>
        private static CustomAttributeBuilder CreateDisplayAttribute(string propertyName)
        {
            ConstructorInfo displayAttributeConstructor = typeof(DisplayAttribute).GetConstructor(Type.EmptyTypes);
            PropertyInfo propertyNameProperty = typeof(System.ComponentModel.DataAnnotations.DisplayAttribute).GetProperty("Name");
            PropertyInfo autogenerateFieldProperty = typeof(System.ComponentModel.DataAnnotations.DisplayAttribute).GetProperty("AutoGenerateField");

            return new CustomAttributeBuilder(displayAttributeConstructor, new object[] { }, new PropertyInfo[] { propertyNameProperty, autogenerateFieldProperty }, new object[] { propertyName, true });
        }
    }
}
