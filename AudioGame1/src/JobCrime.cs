/*
 * Maps one row of the JobCrimes table for LINQ to SQL and links it to its parent JobMaster through
 * the shared job_id value. Each column setter raises PropertyChanging before it writes and
 * PropertyChanged after it writes, and only when the value actually differs, so the DataContext
 * can track edits. Setting the JobMaster property keeps both sides consistent: it detaches this
 * row from the old master's JobCrimes collection, attaches it to the new one, and copies the new
 * master's key into Job_id.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace AudioGame1
{
    [Table(Name="JobCrimes")]
    public class JobCrime : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One instance is shared by every PropertyChanging event; its empty property name means
        /// the event does not say which property is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
        
        private int _Job_id;
        
        private string _Source;
        
        private int _Id;
        
        /// <summary>
        /// Backing store for the lazily loaded parent; default(EntityRef) starts with no loaded or
        /// assigned value.
        /// </summary>
        private EntityRef<JobMaster> _JobMaster;
        
        public JobCrime()
        {
            this._JobMaster = default(EntityRef<JobMaster>);
        }
        
        /// <summary>
        /// Part of a composite primary key together with Id; it is also the foreign key to
        /// JobMaster.
        /// </summary>
        [Column(Name="job_id", Storage="_Job_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
        
        [Column(Name="source", Storage="_Source", DbType="NVarChar(1000)")]
        public string Source
        {
            get
            {
                return this._Source;
            }
            set
            {
                if ((this._Source != value))
                {
                    this.SendPropertyChanging();
                    this._Source = value;
                    this.SendPropertyChanged("Source");
                }
            }
        }
        
        /// <summary>
        /// The database assigns this identity value. AutoSync.OnInsert copies it back into the
        /// object after an insert, so it stays 0 until the row is submitted.
        /// </summary>
        [Column(Name="id", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }
        
        [Association(Name="JobMaster_JobCrime", Storage="_JobMaster", ThisKey="Job_id", OtherKey="Job_id", IsForeignKey=true)]
        public JobMaster JobMaster
        {
            get
            {
                return this._JobMaster.Entity;
            }
            set
            {
                JobMaster previousValue = this._JobMaster.Entity;
                // Also runs when the reference has never been loaded or assigned, so the first
                // assignment, even of null, still syncs Job_id and raises the events.
                if (((previousValue != value) 
                            || (this._JobMaster.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clears the reference before removing from the old master's collection,
                        // so the row is already detached when that collection reacts.
                        this._JobMaster.Entity = null;
                        previousValue.JobCrimes.Remove(this);
                    }
                    this._JobMaster.Entity = value;
                    if ((value != null))
                    {
                        value.JobCrimes.Add(this);
                        // The key is written to the field directly, so changing the master raises
                        // only the "JobMaster" change notification and not "Job_id".
                        _Job_id = value.Job_id;
                    }
                    else
                    {
                        // Clearing the master resets the key to 0 rather than leaving the old
                        // master's id.
                        _Job_id = default(int);
                    }
                    this.SendPropertyChanged("JobMaster");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
