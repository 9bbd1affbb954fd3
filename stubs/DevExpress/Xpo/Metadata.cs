// Stand-in for DevExpress.Xpo.Metadata (XPDictionary, ReflectionDictionary, XPClassInfo, XPDataObjectClassInfo, XPMemberInfo): class and member descriptions read from the persistent classes' properties and attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo.Metadata
{
    public abstract class XPDictionary
    {
        private readonly Dictionary<Type, XPClassInfo> classes = new Dictionary<Type, XPClassInfo>();

        public XPClassInfo GetClassInfo(Type classType)
        {
            XPClassInfo info;
            if (!classes.TryGetValue(classType, out info))
            {
                info = new ReflectionClassInfo(classType, this);
                classes.Add(classType, info);
            }
            return info;
        }

        public XPClassInfo GetClassInfo(object theObject)
        {
            return GetClassInfo(theObject.GetType());
        }

        public XPClassInfo[] CollectClassInfos(params Assembly[] assemblies)
        {
            return assemblies.SelectMany(a => a.GetTypes())
                             .Where(t => !t.IsAbstract && typeof(XPBaseObject).IsAssignableFrom(t))
                             .Select(GetClassInfo).ToArray();
        }
    }

    public class ReflectionDictionary : XPDictionary
    {
    }

    public abstract class XPClassInfo
    {
        private readonly List<XPMemberInfo> members = new List<XPMemberInfo>();

        protected XPClassInfo(XPDictionary dictionary, string className, XPClassInfo baseClass)
        {
            Dictionary = dictionary;
            ClassName = className;
            BaseClass = baseClass;
            TableName = className;
        }

        public XPDictionary Dictionary { get; private set; }
        public string ClassName { get; private set; }
        public string FullName => ClassType != null ? ClassType.FullName : ClassName;
        public XPClassInfo BaseClass { get; private set; }
        public string TableName { get; protected set; }
        public bool IsPersistent { get; protected set; } = true;
        public virtual Type ClassType => null;
        public IList<XPMemberInfo> Members => members;
        public IEnumerable<XPMemberInfo> PersistentProperties => members.Where(m => m.IsPersistent);
        public XPMemberInfo KeyProperty => members.FirstOrDefault(m => m.IsKey);

        public XPMemberInfo FindMember(string memberName)
        {
            return members.FirstOrDefault(m => string.Equals(m.Name, memberName, StringComparison.OrdinalIgnoreCase));
        }

        public XPMemberInfo GetMember(string memberName)
        {
            XPMemberInfo member = FindMember(memberName);
            if (member == null)
                throw new ArgumentException($"Klasa {ClassName} nie ma składowej {memberName}");
            return member;
        }

        public XPMemberInfo CreateMember(string propertyName, Type propertyType, params Attribute[] attributes)
        {
            XPMemberInfo member = new XPMemberInfo(this, propertyName, propertyType, null, attributes);
            members.Add(member);
            return member;
        }

        protected void AddMember(XPMemberInfo member)
        {
            members.Add(member);
        }

        public virtual object CreateNewObject(Session session)
        {
            if (ClassType == null)
                throw new InvalidOperationException($"Klasa {ClassName} nie ma typu .NET");
            ConstructorInfo withSession = ClassType.GetConstructor(new[] { typeof(Session) });
            return withSession != null ? withSession.Invoke(new object[] { session }) : Activator.CreateInstance(ClassType);
        }

        public override string ToString()
        {
            return FullName;
        }
    }

    public class ReflectionClassInfo : XPClassInfo
    {
        private readonly Type classType;

        /// <summary>
        /// BaseClass is always null here, and inherited properties come in as this class's own
        /// members; in XPO, BaseClass gives the class info of the persistent base type.
        /// </summary>
        public ReflectionClassInfo(Type classType, XPDictionary dictionary)
            : base(dictionary, classType.Name, null)
        {
            this.classType = classType;
            PersistentAttribute persistent = classType.GetCustomAttribute<PersistentAttribute>(true);
            if (persistent != null && !string.IsNullOrEmpty(persistent.MapTo))
                TableName = persistent.MapTo;
            IsPersistent = classType.GetCustomAttribute<NonPersistentAttribute>(false) == null;
            // Only public instance properties become members in this stub, whereas XPO also maps
            // public fields and non-public members marked with Persistent.
            foreach (PropertyInfo p in classType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.DeclaringType == typeof(XPBaseObject) || p.DeclaringType == typeof(XPLiteObject) || p.GetIndexParameters().Length > 0)
                    continue;
                bool collection = typeof(System.Collections.IEnumerable).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(string) && p.PropertyType != typeof(byte[]);
                if (!p.CanRead || (!p.CanWrite && !collection))
                    continue;
                AddMember(new XPMemberInfo(this, p.Name, p.PropertyType, p, p.GetCustomAttributes(true).OfType<Attribute>().ToArray()));
            }
        }

        public override Type ClassType => classType;
    }

    public class XPDataObjectClassInfo : XPClassInfo
    {
        public XPDataObjectClassInfo(XPDictionary dictionary, string className, params Attribute[] attributes)
            : base(dictionary, className, null)
        {
            Attributes = attributes;
        }

        public XPDataObjectClassInfo(XPClassInfo baseClass, string className, params Attribute[] attributes)
            : base(baseClass.Dictionary, className, baseClass)
        {
            Attributes = attributes;
            TableName = baseClass.TableName;
            foreach (XPMemberInfo m in baseClass.Members)
                AddMember(m);
        }

        public Attribute[] Attributes { get; private set; }

        public override Type ClassType => BaseClass?.ClassType;
    }

    public class XPMemberInfo
    {
        private readonly PropertyInfo property;

        internal XPMemberInfo(XPClassInfo owner, string name, Type memberType, PropertyInfo property, Attribute[] attributes)
        {
            Owner = owner;
            Name = name;
            MemberType = memberType;
            this.property = property;
            Attributes = attributes ?? new Attribute[0];
            PersistentAttribute persistent = Attributes.OfType<PersistentAttribute>().FirstOrDefault();
            MappingField = persistent != null && !string.IsNullOrEmpty(persistent.MapTo) ? persistent.MapTo : name;
            KeyAttribute key = Attributes.OfType<KeyAttribute>().FirstOrDefault();
            IsKey = key != null;
            IsAutoGenerate = key != null && key.AutoGenerate;
            SizeAttribute size = Attributes.OfType<SizeAttribute>().FirstOrDefault();
            Size = size != null ? size.Size : 0;
            AssociationAttribute association = Attributes.OfType<AssociationAttribute>().FirstOrDefault();
            AssociationName = association?.Name;
            IsCollection = typeof(XPCollection).IsAssignableFrom(memberType);
            IsPersistent = !IsCollection && !Attributes.OfType<NonPersistentAttribute>().Any();
        }

        public XPClassInfo Owner { get; private set; }
        public string Name { get; private set; }
        public string MappingField { get; private set; }
        public Type MemberType { get; private set; }
        public Attribute[] Attributes { get; private set; }
        public bool IsKey { get; private set; }
        public bool IsAutoGenerate { get; private set; }
        public int Size { get; private set; }
        public string AssociationName { get; private set; }
        public bool IsCollection { get; private set; }
        public bool IsPersistent { get; private set; }

        // A member holding another persistent object; its column keeps that object's key.
        public XPClassInfo ReferenceType =>
            typeof(XPBaseObject).IsAssignableFrom(MemberType) ? Owner.Dictionary.GetClassInfo(MemberType) : null;

        /// <summary>
        /// Members added through CreateMember have no property behind them here, so reading or
        /// writing them throws NullReferenceException; XPO keeps custom member values per object.
        /// </summary>
        public object GetValue(object theObject)
        {
            return property.GetValue(theObject, null);
        }

        public void SetValue(object theObject, object value)
        {
            property.SetValue(theObject, value, null);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
