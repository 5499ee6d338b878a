/*
 * LINQ to SQL entity for a row linking an ability to a job, keyed on both ability_id and job_id,
 * with an optional level. Each property setter raises PropertyChanging before a real change and
 * PropertyChanged after it, which the DataContext uses for change tracking. The AbilityMaster
 * association keeps both ends of the one-to-many link in step.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;
using System.Linq.Expressions;

namespace AudioGame1
{
    [global::System.Data.Linq.Mapping.TableAttribute()]
    public class AbilityDistro : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One static instance is reused for every PropertyChanging notification instead of
        /// allocating one per call.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Ability_id;

        private int _Job_id;

        /// <summary>
        /// Nullable because the level column allows NULL.
        /// </summary>
        private System.Nullable<short> _Level;

        /// <summary>
        /// Lazy reference to the owning AbilityMaster; the default value starts unassigned, which
        /// the setter's HasLoadedOrAssignedValue check relies on.
        /// </summary>
        private EntityRef<AbilityMaster> _AbilityMaster;


        public AbilityDistro()
        {
            this._AbilityMaster = default(EntityRef<AbilityMaster>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ability_id", Storage = "_Ability_id", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int Ability_id
        {
            get
            {
                return this._Ability_id;
            }
            set
            {
                // Setting an equal value raises no events.
                if ((this._Ability_id != value))
                {
                    this.SendPropertyChanging();
                    this._Ability_id = value;
                    this.SendPropertyChanged("Ability_id");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "job_id", Storage = "_Job_id", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int Job_id
        {
            get
            {
                return this._Job_id;
            }
            set
            {
                if ((this._Job_id != value))
                {
                    this.SendPropertyChanging();
                    this._Job_id = value;
                    this.SendPropertyChanged("Job_id");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "level", Storage = "_Level", DbType = "SmallInt")]
        public System.Nullable<short> Level
        {
            get
            {
                return this._Level;
            }
            set
            {
                if ((this._Level != value))
                {
                    this.SendPropertyChanging();
                    this._Level = value;
                    this.SendPropertyChanged("Level");
                }
            }
        }


        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "AbilityMaster_AbilityDistro", Storage = "_AbilityMaster", ThisKey = "Ability_id", OtherKey = "Ability_id", IsForeignKey = true)]
        public AbilityMaster AbilityMaster
        {
            get
            {
                return this._AbilityMaster.Entity;
            }
            set
            {
                AbilityMaster previousValue = this._AbilityMaster.Entity;
                // Proceeds on a different value, or on the first assignment even if equal, since
                // an unassigned reference has nothing recorded yet.
                if (((previousValue != value)
                            || (this._AbilityMaster.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    // Detaches from the old master's collection first so the entity never sits in
                    // two masters' lists.
                    if ((previousValue != null))
                    {
                        this._AbilityMaster.Entity = null;
                        previousValue.AbilityDistros.Remove(this);
                    }
                    this._AbilityMaster.Entity = value;
                    if ((value != null))
                    {
                        value.AbilityDistros.Add(this);
                        // The foreign key field is copied straight from the new master without its
                        // own change events; clearing the master resets it to 0.
                        this._Ability_id = value.Ability_id;
                    }
                    else
                    {
                        this._Ability_id = default(int);
                    }
                    this.SendPropertyChanged("AbilityMaster");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // With no subscribers the event is null and nothing is raised.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
