// Stand-in for the host program's entities and entity manager (the host can't be had here): the
// host fills the manager from a data file, and a change saved through it raises the entity's
// Update event.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Resto.Framework.Data;
using Resto.UI.Common;

namespace Resto.Data
{
    public abstract class PersistedEntity
    {
        public Guid Id { get; set; }
    }

    public abstract class ProductTreeEntity : PersistedEntity
    {
        public string Name { get; set; }
        public string NameLocal { get; set; }

        /// <summary>
        /// Guid.Empty at the root of the catalogue.
        /// </summary>
        public Guid ParentId { get; set; }
    }

    public class ProductGroup : ProductTreeEntity
    {
    }

    public enum ProductType { GOODS, DISH, PREPARED }

    public class Product : ProductTreeEntity
    {
        public string FullName { get; set; }
        public ProductType Type { get; set; }
        public string Description { get; set; }
        public decimal SalePrice { get; set; }
        public decimal? FiberAmount { get; set; }
        public decimal? FatAmount { get; set; }
        public decimal? CarbohydrateAmount { get; set; }
        public decimal? EnergyAmount { get; set; }

        /// <summary>
        /// The names of the product's folders from the root, each followed by a backslash, such as
        /// "Kitchen\Soups\"; empty at the root.
        /// </summary>
        public string GroupsHierarchyPath
        {
            get
            {
                var groups = EntityManager.INSTANCE.GetAll<ProductGroup>();
                var path = string.Empty;
                for (var group = groups.FirstOrDefault(g => g.Id == ParentId); group != null; group = groups.FirstOrDefault(g => g.Id == group.ParentId))
                    path = group.Name + "\\" + path;
                return path;
            }
        }
    }

    /// <summary>
    /// A department, a corporation or their parent, such as a legal entity.
    /// </summary>
    public class CorporateEntity : PersistedEntity
    {
        public string Name { get; set; }
        public string NameLocal { get; set; }
        public CorporateEntity Parent { get; set; }
    }

    public class DepartmentEntity : CorporateEntity
    {
    }

    public class Corporation : CorporateEntity
    {
    }

    public class User : PersistedEntity
    {
        public string LoginName { get; set; }
        public string ResponsibilityDepartmentsText { get; set; }
        public string AssignedToDepartmentsText { get; set; }
    }
}

namespace Resto.Framework.Common
{
    public static class CommonExtensions
    {
        public static bool NotIn<T>(this T value, IEnumerable<T> values)
        {
            return !values.Contains(value);
        }

        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}

namespace Resto.Framework.Data
{
    using Resto.Data;

    public class EntityManager
    {
        public static readonly EntityManager INSTANCE = new EntityManager();

        private readonly List<PersistedEntity> entities = new List<PersistedEntity>();

        internal event Action<PersistedEntity, EntityEventType> EntityChanged;

        public IReadOnlyCollection<T> GetAll<T>()
        {
            return entities.OfType<T>().ToList();
        }

        public T GetSingleton<T>()
        {
            return entities.OfType<T>().Single();
        }

        public void Save(PersistedEntity entity)
        {
            EntityChanged?.Invoke(entity, EntityEventType.Update);
        }

        /// <summary>
        /// Replaces every entity with those of the data file (JSON, one list per kind of entity).
        /// </summary>
        public void Load(string dataFile)
        {
            var data = JsonConvert.DeserializeObject<DataFile>(File.ReadAllText(dataFile));
            entities.Clear();
            entities.Add(data.Corporation);
            entities.AddRange(data.Departments);
            entities.AddRange(data.Users);
            entities.AddRange(data.ProductGroups);
            entities.AddRange(data.Products);
        }

        private class DataFile
        {
            public Corporation Corporation { get; set; }
            public List<DepartmentEntity> Departments { get; set; }
            public List<User> Users { get; set; }
            public List<ProductGroup> ProductGroups { get; set; }
            public List<Product> Products { get; set; }
        }
    }
}
