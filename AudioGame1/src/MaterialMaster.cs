/*
 * Maps one row of a LINQ to SQL material table to an object that reports its own changes, and
 * Material.LoadMaterials reads these rows to build its registry. Each column property keeps a
 * private field. Only when a new value differs does the setter call its OnXChanging hook, raise
 * PropertyChanging, write the field, raise PropertyChanged with the property name and call
 * OnXChanged. Type is the one non-nullable column and the primary key. Every other column may be
 * null, so readers must supply their own defaults.
 */
namespace AudioGame1
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute()]
	public partial class MaterialMaster : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single args object with an empty property name serves every PropertyChanging event, so
		/// handlers cannot learn from it which column is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Each field is named as Storage in its column attribute, so LINQ to SQL can load values
		/// into it directly without going through the setter and its events.
		/// </summary>
		private System.Nullable<int> _Id;
		
		private string _Name;
		
		private System.Nullable<double> _Hardness;
		
		private System.Nullable<double> _Durability;
		
		private System.Nullable<double> _Rarity;
		
		private System.Nullable<double> _Density;
		
		private System.Nullable<bool> _UsedInArmor;
		
		private System.Nullable<bool> _UsedInWeapons;
		
		private System.Nullable<bool> _UsedInShields;
		
		private System.Nullable<bool> _UsedInTreasure;
		
		private System.Nullable<bool> _Fragile;
		
		/// <summary>
		/// Not nullable, matching the Int NOT NULL primary key column.
		/// </summary>
		private int _Type;
		
		private System.Nullable<int> _Makeup;
		
		private System.Nullable<double> _Worth;
		
		private System.Nullable<bool> _UsedInAmmo;
		
		private System.Nullable<int> _Sophistication;
		
		private System.Nullable<bool> _UsedInBlades;
		
		private System.Nullable<bool> _UsedInGrips;
		
		private System.Nullable<bool> _UsedInGuards;
		
		private System.Nullable<bool> _UsedInLeatherAndHides;
		
		private System.Nullable<bool> _IsGem;
		
		/// <summary>
		/// Mapped like the other flags, but LoadMaterials does not copy it into Material.
		/// </summary>
		private System.Nullable<bool> _UsedInFabrics;

        /// <summary>
        /// Raised before a field is written and before the new value is visible.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after a field is written, carrying the changed property's name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Partial hooks that a companion declaration may implement. Under C# rules, any left
        /// without a body are dropped along with their calls.
        /// </summary>
        partial void OnCreated();
        partial void OnIdChanging(System.Nullable<int> value);
        partial void OnIdChanged();
        partial void OnNameChanging(string value);
        partial void OnNameChanged();
        partial void OnHardnessChanging(System.Nullable<double> value);
        partial void OnHardnessChanged();
        partial void OnDurabilityChanging(System.Nullable<double> value);
        partial void OnDurabilityChanged();
        partial void OnRarityChanging(System.Nullable<double> value);
        partial void OnRarityChanged();
        partial void OnDensityChanging(System.Nullable<double> value);
        partial void OnDensityChanged();
        partial void OnUsedInArmorChanging(System.Nullable<bool> value);
        partial void OnUsedInArmorChanged();
        partial void OnUsedInWeaponsChanging(System.Nullable<bool> value);
        partial void OnUsedInWeaponsChanged();
        partial void OnUsedInShieldsChanging(System.Nullable<bool> value);
        partial void OnUsedInShieldsChanged();
        partial void OnUsedInTreasureChanging(System.Nullable<bool> value);
        partial void OnUsedInTreasureChanged();
        partial void OnFragileChanging(System.Nullable<bool> value);
        partial void OnFragileChanged();
        partial void OnTypeChanging(int value);
        partial void OnTypeChanged();
        partial void OnMakeupChanging(System.Nullable<int> value);
        partial void OnMakeupChanged();
        partial void OnWorthChanging(System.Nullable<double> value);
        partial void OnWorthChanged();
        partial void OnUsedInAmmoChanging(System.Nullable<bool> value);
        partial void OnUsedInAmmoChanged();
        partial void OnSophisticationChanging(System.Nullable<int> value);
        partial void OnSophisticationChanged();
        partial void OnUsedInBladesChanging(System.Nullable<bool> value);
        partial void OnUsedInBladesChanged();
        partial void OnUsedInGripsChanging(System.Nullable<bool> value);
        partial void OnUsedInGripsChanged();
        partial void OnUsedInGuardsChanging(System.Nullable<bool> value);
        partial void OnUsedInGuardsChanged();
        partial void OnUsedInLeatherAndHidesChanging(System.Nullable<bool> value);
        partial void OnUsedInLeatherAndHidesChanged();
        partial void OnIsGemChanging(System.Nullable<bool> value);
        partial void OnIsGemChanged();
        partial void OnUsedInFabricsChanging(System.Nullable<bool> value);
        partial void OnUsedInFabricsChanged();

        /// <summary>
        /// Only runs the OnCreated hook: nullable columns start null and Type starts at 0.
        /// </summary>
        public MaterialMaster()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Mapped to the id column but not the key; LoadMaterials never reads it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="id", Storage="_Id", DbType="Int")]
		public System.Nullable<int> Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Lifted != on nullables treats two nulls as equal and null versus a value as
				// different. Assigning an equal value therefore returns with no hooks or events.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(100) column. String != compares contents, so assigning an equal string fires
		/// nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="name", Storage="_Name", DbType="NVarChar(100)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		/// <summary>
		/// The Float column maps to double. LoadMaterials narrows it to float and turns null into
		/// 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="hardness", Storage="_Hardness", DbType="Float")]
		public System.Nullable<double> Hardness
		{
			get
			{
				return this._Hardness;
			}
			set
			{
				if ((this._Hardness != value))
				{
					this.OnHardnessChanging(value);
					this.SendPropertyChanging();
					this._Hardness = value;
					this.SendPropertyChanged("Hardness");
					this.OnHardnessChanged();
				}
			}
		}
		
		/// <summary>
		/// Loaded into Material as float, with null as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="durability", Storage="_Durability", DbType="Float")]
		public System.Nullable<double> Durability
		{
			get
			{
				return this._Durability;
			}
			set
			{
				if ((this._Durability != value))
				{
					this.OnDurabilityChanging(value);
					this.SendPropertyChanging();
					this._Durability = value;
					this.SendPropertyChanged("Durability");
					this.OnDurabilityChanged();
				}
			}
		}
		
		/// <summary>
		/// Becomes the rarity that GetMaterialBySophistication compares against its roll. Null is
		/// loaded as 0, so such a material passes any roll of 0 or more.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="rarity", Storage="_Rarity", DbType="Float")]
		public System.Nullable<double> Rarity
		{
			get
			{
				return this._Rarity;
			}
			set
			{
				if ((this._Rarity != value))
				{
					this.OnRarityChanging(value);
					this.SendPropertyChanging();
					this._Rarity = value;
					this.SendPropertyChanged("Rarity");
					this.OnRarityChanged();
				}
			}
		}
		
		/// <summary>
		/// Loaded into Material as float, with null as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="density", Storage="_Density", DbType="Float")]
		public System.Nullable<double> Density
		{
			get
			{
				return this._Density;
			}
			set
			{
				if ((this._Density != value))
				{
					this.OnDensityChanging(value);
					this.SendPropertyChanging();
					this._Density = value;
					this.SendPropertyChanged("Density");
					this.OnDensityChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit column mapped to a nullable bool; LoadMaterials loads null as false, as it does for
		/// every flag it copies.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="usedInArmor", Storage="_UsedInArmor", DbType="Bit")]
		public System.Nullable<bool> UsedInArmor
		{
			get
			{
				return this._UsedInArmor;
			}
			set
			{
				if ((this._UsedInArmor != value))
				{
					this.OnUsedInArmorChanging(value);
					this.SendPropertyChanging();
					this._UsedInArmor = value;
					this.SendPropertyChanged("UsedInArmor");
					this.OnUsedInArmorChanged();
				}
			}
		}
		
		/// <summary>
		/// Null loads as false, so the material counts as unusable in weapons.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="usedInWeapons", Storage="_UsedInWeapons", DbType="Bit")]
		public System.Nullable<bool> UsedInWeapons
		{
			get
			{
				return this._UsedInWeapons;
			}
			set
			{
				if ((this._UsedInWeapons != value))
				{
					this.OnUsedInWeaponsChanging(value);
					this.SendPropertyChanging();
					this._UsedInWeapons = value;
					this.SendPropertyChanged("UsedInWeapons");
					this.OnUsedInWeaponsChanged();
				}
			}
		}
		
		/// <summary>
		/// Null loads as false in Material.UsedInShields.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="usedInShields", Storage="_UsedInShields", DbType="Bit")]
		public System.Nullable<bool> UsedInShields
		{
			get
			{
				return this._UsedInShields;
			}
			set
			{
				if ((this._UsedInShields != value))
				{
					this.OnUsedInShieldsChanging(value);
					this.SendPropertyChanging();
					this._UsedInShields = value;
					this.SendPropertyChanged("UsedInShields");
					this.OnUsedInShieldsChanged();
				}
			}
		}
		
		/// <summary>
		/// Null loads as false in Material.UsedInTreasure.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="usedInTreasure", Storage="_UsedInTreasure", DbType="Bit")]
		public System.Nullable<bool> UsedInTreasure
		{
			get
			{
				return this._UsedInTreasure;
			}
			set
			{
				if ((this._UsedInTreasure != value))
				{
					this.OnUsedInTreasureChanging(value);
					this.SendPropertyChanging();
					this._UsedInTreasure = value;
					this.SendPropertyChanged("UsedInTreasure");
					this.OnUsedInTreasureChanged();
				}
			}
		}
		
		/// <summary>
		/// Copied to Material.IsFragile, with null as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="fragile", Storage="_Fragile", DbType="Bit")]
		public System.Nullable<bool> Fragile
		{
			get
			{
				return this._Fragile;
			}
			set
			{
				if ((this._Fragile != value))
				{
					this.OnFragileChanging(value);
					this.SendPropertyChanging();
					this._Fragile = value;
					this.SendPropertyChanged("Fragile");
					this.OnFragileChanged();
				}
			}
		}
		
		/// <summary>
		/// IsPrimaryKey makes this the row identity for LINQ to SQL. After a direct cast to
		/// MaterialTypes it also keys Material.Materials.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="type", Storage="_Type", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// The one nullable column LoadMaterials reads with .Value rather than a fallback, so a
		/// null here makes the load throw InvalidOperationException.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="makeup", Storage="_Makeup", DbType="Int")]
		public System.Nullable<int> Makeup
		{
			get
			{
				return this._Makeup;
			}
			set
			{
				if ((this._Makeup != value))
				{
					this.OnMakeupChanging(value);
					this.SendPropertyChanging();
					this._Makeup = value;
					this.SendPropertyChanged("Makeup");
					this.OnMakeupChanged();
				}
			}
		}
		
		/// <summary>
		/// Loaded as float gold worth, with null as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="worth", Storage="_Worth", DbType="Float")]
		public System.Nullable<double> Worth
		{
			get
			{
				return this._Worth;
			}
			set
			{
				if ((this._Worth != value))
				{
					this.OnWorthChanging(value);
					this.SendPropertyChanging();
					this._Worth = value;
					this.SendPropertyChanged("Worth");
					this.OnWorthChanged();
				}
			}
		}
		
		/// <summary>
		/// Null loads as false in Material.UsedInAmmo.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="usedInAmmo", Storage="_UsedInAmmo", DbType="Bit")]
		public System.Nullable<bool> UsedInAmmo
		{
			get
			{
				return this._UsedInAmmo;
			}
			set
			{
				if ((this._UsedInAmmo != value))
				{
					this.OnUsedInAmmoChanging(value);
					this.SendPropertyChanging();
					this._UsedInAmmo = value;
					this.SendPropertyChanged("UsedInAmmo");
					this.OnUsedInAmmoChanged();
				}
			}
		}
		
		/// <summary>
		/// Null loads as 0, which passes any sophistication cap of 0 or more.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="sophistication", Storage="_Sophistication", DbType="Int")]
		public System.Nullable<int> Sophistication
		{
			get
			{
				return this._Sophistication;
			}
			set
			{
				if ((this._Sophistication != value))
				{
					this.OnSophisticationChanging(value);
					this.SendPropertyChanging();
					this._Sophistication = value;
					this.SendPropertyChanged("Sophistication");
					this.OnSophisticationChanged();
				}
			}
		}
		
		/// <summary>
		/// Null loads as false in Material.UsedInBlades.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="usedInBlades", Storage="_UsedInBlades", DbType="Bit")]
		public System.Nullable<bool> UsedInBlades
		{
			get
			{
				return this._UsedInBlades;
			}
			set
			{
				if ((this._UsedInBlades != value))
				{
					this.OnUsedInBladesChanging(value);
					this.SendPropertyChanging();
					this._UsedInBlades = value;
					this.SendPropertyChanged("UsedInBlades");
					this.OnUsedInBladesChanged();
				}
			}
		}
		
		/// <summary>
		/// Null loads as false in Material.UsedInGrips.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="usedInGrips", Storage="_UsedInGrips", DbType="Bit")]
		public System.Nullable<bool> UsedInGrips
		{
			get
			{
				return this._UsedInGrips;
			}
			set
			{
				if ((this._UsedInGrips != value))
				{
					this.OnUsedInGripsChanging(value);
					this.SendPropertyChanging();
					this._UsedInGrips = value;
					this.SendPropertyChanged("UsedInGrips");
					this.OnUsedInGripsChanged();
				}
			}
		}
		
		/// <summary>
		/// Null loads as false in Material.UsedInGuards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="usedInGuards", Storage="_UsedInGuards", DbType="Bit")]
		public System.Nullable<bool> UsedInGuards
		{
			get
			{
				return this._UsedInGuards;
			}
			set
			{
				if ((this._UsedInGuards != value))
				{
					this.OnUsedInGuardsChanging(value);
					this.SendPropertyChanging();
					this._UsedInGuards = value;
					this.SendPropertyChanged("UsedInGuards");
					this.OnUsedInGuardsChanged();
				}
			}
		}
		
		/// <summary>
		/// Null loads as false in Material.UsedInLeatherAndHides.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="usedInLeatherAndHides", Storage="_UsedInLeatherAndHides", DbType="Bit")]
		public System.Nullable<bool> UsedInLeatherAndHides
		{
			get
			{
				return this._UsedInLeatherAndHides;
			}
			set
			{
				if ((this._UsedInLeatherAndHides != value))
				{
					this.OnUsedInLeatherAndHidesChanging(value);
					this.SendPropertyChanging();
					this._UsedInLeatherAndHides = value;
					this.SendPropertyChanged("UsedInLeatherAndHides");
					this.OnUsedInLeatherAndHidesChanged();
				}
			}
		}
		
		/// <summary>
		/// Null loads as false in Material.IsGem.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="isGem", Storage="_IsGem", DbType="Bit")]
		public System.Nullable<bool> IsGem
		{
			get
			{
				return this._IsGem;
			}
			set
			{
				if ((this._IsGem != value))
				{
					this.OnIsGemChanging(value);
					this.SendPropertyChanging();
					this._IsGem = value;
					this.SendPropertyChanged("IsGem");
					this.OnIsGemChanged();
				}
			}
		}
		
		/// <summary>
		/// Raises the same notifications as the other flags, though no Material property receives
		/// this value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="usedInFabrics", Storage="_UsedInFabrics", DbType="Bit")]
		public System.Nullable<bool> UsedInFabrics
		{
			get
			{
				return this._UsedInFabrics;
			}
			set
			{
				if ((this._UsedInFabrics != value))
				{
					this.OnUsedInFabricsChanging(value);
					this.SendPropertyChanging();
					this._UsedInFabrics = value;
					this.SendPropertyChanged("UsedInFabrics");
					this.OnUsedInFabricsChanged();
				}
			}
		}

        /// <summary>
        /// Uses the shared empty args; the null check skips the call when nothing is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Builds new args on each call so each event carries its own property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
