namespace AudioGame1
{
    /// <summary>
    /// Whether an actor may practise a job (Job.MeetsPrerequisites), and if not, why.
    /// </summary>
    public enum JobAdvanceResult
    {
        /// <summary>
        /// The actor meets every prerequisite of the job.
        /// </summary>
        Success,
        /// <summary>
        /// The job is None, is not in the game data, or is not open to the actor's race.
        /// </summary>
        NoValidJob,
        /// <summary>
        /// The job has no usable skills left (a lich's job, say, whose skills were taken away).
        /// </summary>
        UnmetSkillPrerequisite,
        /// <summary>
        /// The job must be unlocked by a quest or key item first, and is not.
        /// </summary>
        UnmetQuestPrerequisite,
    }
}
