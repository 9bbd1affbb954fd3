using System;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /// <summary>
    /// Jedna wspólna instancja klasy T na proces, tworzona przy pierwszym odczycie.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static readonly Lazy<T> instance = new Lazy<T>(() => new T());

        protected Singleton()
        {
        }

        public static T Instance
        {
            get { return instance.Value; }
        }
    }
}
