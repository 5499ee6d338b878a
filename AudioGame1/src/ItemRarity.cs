/*
 * Maps one row of a rarity table to an object for LINQ to SQL, with a composite key of Id and
 * Id_type and nullable columns for rarity, subtype, notes and stack bounds. Every setter follows
 * the same steps: it returns at once when the value is unchanged, otherwise it calls the
 * OnXChanging partial hook, raises PropertyChanging, stores the value, raises PropertyChanged with
 * the property name and calls the OnXChanged hook. The two events let a DataContext track which
 * entities changed so it can write them back. The partial hooks let another part of this partial
 * class add checks or side effects without editing the setters.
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
    public partial class ItemRarity : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// One shared args object is reused by every setter, so raising PropertyChanging allocates
        /// nothing, but it does not name the property that is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Each field is named in its column's Storage setting, so LINQ to SQL can fill it directly
        /// when loading rows without running the setters and their events.
        /// </summary>
        private int _Id;

        private byte _Id_type;

        /// <summary>
        /// Nullable types mirror columns whose DbType lacks NOT NULL, so a database NULL loads as
        /// null instead of a default 0.
        /// </summary>
        private System.Nullable<double> _Rarity;

        private System.Nullable<byte> _Id_subtype;

        private string _My_notes;

        private System.Nullable<short> _Min_stack;

        private System.Nullable<short> _Max_stack;

        #region Extensibility Method Definitions
        /// <summary>
        /// A partial method with no implementing declaration is dropped along with every call to
        /// it, so these hooks cost nothing until some part of the class implements them. Each
        /// Changing hook receives the new value before it is stored.
        /// </summary>
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnId_typeChanging(byte value);
        partial void OnId_typeChanged();
        partial void OnRarityChanging(System.Nullable<double> value);
        partial void OnRarityChanged();
        partial void OnId_subtypeChanging(System.Nullable<byte> value);
        partial void OnId_subtypeChanged();
        partial void OnMy_notesChanging(string value);
        partial void OnMy_notesChanged();
        partial void OnMin_stackChanging(System.Nullable<short> value);
        partial void OnMin_stackChanged();
        partial void OnMax_stackChanging(System.Nullable<short> value);
        partial void OnMax_stackChanged();
        #endregion

        /// <summary>
        /// Id and Id_type are both marked IsPrimaryKey, so a row is identified by the pair, and two
        /// rows may share an Id when their Id_type differs.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="id", Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Equal values return early, so assigning the current value raises no events and
                // does not mark the entity as changed.
                if ((this._Id != value))
                {
                    this.OnIdChanging(value);
                    // PropertyChanging fires before the field is written, so a listener can still
                    // read the old value; reversing the order would let it record the new value as
                    // the original.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="id_type", Storage="_Id_type", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
        public byte Id_type
        {
            get
            {
                return this._Id_type;
            }
            set
            {
                if ((this._Id_type != value))
                {
                    this.OnId_typeChanging(value);
                    this.SendPropertyChanging();
                    this._Id_type = value;
                    this.SendPropertyChanged("Id_type");
                    this.OnId_typeChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="rarity", Storage="_Rarity", DbType="Float")]
        public System.Nullable<double> Rarity
        {
            get
            {
                return this._Rarity;
            }
            set
            {
                // With nullable operands, null != null is false and null != 0.5 is true, so
                // clearing an already-null Rarity raises nothing while clearing a set one raises
                // both events.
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="id_subtype", Storage="_Id_subtype", DbType="TinyInt")]
        public System.Nullable<byte> Id_subtype
        {
            get
            {
                return this._Id_subtype;
            }
            set
            {
                if ((this._Id_subtype != value))
                {
                    this.OnId_subtypeChanging(value);
                    this.SendPropertyChanging();
                    this._Id_subtype = value;
                    this.SendPropertyChanged("Id_subtype");
                    this.OnId_subtypeChanged();
                }
            }
        }

        /// <summary>
        /// The setter accepts a string of any length; the 100-character limit appears only in the
        /// column type.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="my_notes", Storage="_My_notes", DbType="NVarChar(100)")]
        public string My_notes
        {
            get
            {
                return this._My_notes;
            }
            set
            {
                // String != compares contents, so assigning an equal string built elsewhere raises
                // no events.
                if ((this._My_notes != value))
                {
                    this.OnMy_notesChanging(value);
                    this.SendPropertyChanging();
                    this._My_notes = value;
                    this.SendPropertyChanged("My_notes");
                    this.OnMy_notesChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="min_stack", Storage="_Min_stack", DbType="SmallInt")]
        public System.Nullable<short> Min_stack
        {
            get
            {
                return this._Min_stack;
            }
            set
            {
                if ((this._Min_stack != value))
                {
                    this.OnMin_stackChanging(value);
                    this.SendPropertyChanging();
                    this._Min_stack = value;
                    this.SendPropertyChanged("Min_stack");
                    this.OnMin_stackChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="max_stack", Storage="_Max_stack", DbType="SmallInt")]
        public System.Nullable<short> Max_stack
        {
            get
            {
                return this._Max_stack;
            }
            set
            {
                if ((this._Max_stack != value))
                {
                    this.OnMax_stackChanging(value);
                    this.SendPropertyChanging();
                    this._Max_stack = value;
                    this.SendPropertyChanged("Max_stack");
                    this.OnMax_stackChanged();
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        #region methods
        /// <summary>
        /// The null check covers the case with no subscribers, when the event field is null and
        /// invoking it would throw.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike SendPropertyChanging, this builds new args on each call so listeners learn which
        /// property changed, such as "Rarity".
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
