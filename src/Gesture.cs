using UnityEngine;

/// <summary>
/// Handler type for recognizer events, constrained so each handler receives its own gesture type.
/// </summary>
public delegate void GestureRecognitionEventHandler<G>(G sender) where G : Gesture;


/// <summary>
/// Holds recognition state and timing. Subclasses change State only through the protected helpers
/// and setters.
/// </summary>
public abstract class Gesture
{
    #region Properties

    /// <summary>
    /// The current state of the recognition process.
    /// </summary>
    /// <value>The state.</value>
    public GestureRecognitionState State
    {
        // Setting State does not record PreviousState, which has to be assigned separately.
        protected set { _state = value; }
        get { return _state; }
    }

    /// <summary>
    /// The previous state.
    /// </summary>
    /// <value>The state.</value>
    public GestureRecognitionState PreviousState
    {
        protected set { _previousState = value; }
        get { return _previousState; }
    }

    /// <summary>
    /// Returns the time elapsed since the recognition effort began.
    /// </summary>
    /// <value>The elapsed time.</value>
    public float Elapsed
    {
        protected set { _elapsed = value; }
        get { return _elapsed; }
    }

    /// <summary>
    /// The point where the recognition begun.
    /// </summary>
    /// <value>The start position.</value>
    public Vector3 StartPosition
    {
        get { return _startPosition; }
        protected set { _startPosition = value; }
    }

    /// <summary>
    /// Gets the timestamp when the recognition of the gesture begun.
    /// </summary>
    /// <value>The timestamp.</value>
    public float Timestamp
    {
        get { return _timestamp; }
        // Timestamp is the base for Elapsed, because Update subtracts it from Time.time.
        protected set { _timestamp = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this gesture is active.
    /// </summary>
    /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
    public bool IsActive
    {
        get { return _isActive; }
        // Only code in the same assembly can change IsActive, and Update does nothing while it is
        // false.
        internal set { _isActive = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this gesture is enabled.
    /// </summary>
    /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
    public bool IsEnabled
    {
        get { return _isEnabled; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether no more touch events are generated for the touches belonging to this gesture
    /// after it has been recognized. This works only if the recognizer is uses the discrete touch input.
    /// </summary>
    /// <value><c>true</c> if this instance cancels touches on recognition; otherwise, <c>false</c>.</value>
    public bool CancelsTouchesOnRecognition { set; get; }

    #endregion

    #region Methods

    /// <summary>
    /// Marks the gesture as recognized.
    /// </summary>
    protected void Recognize()
    {
        // These helpers only assign State and raise no event themselves.
        State = GestureRecognitionState.Recognized;
    }

    /// <summary>
    /// Marks the gesture as failed by setting it's <see cref="T:State"/> value to <see cref="F:GestureRecognitionState.Failed"/>.
    /// </summary>
    protected void Fail()
    {
        State = GestureRecognitionState.Failed;
    }

    /// <summary>
    /// Marks the gesture as started by setting it's <see cref="T:State"/> value to <see cref="F:GestureRecognitionState.Started"/>.
    /// </summary>
    protected void StartGesture()
    {
        State = GestureRecognitionState.Started;
    }

    /// <summary>
    /// Marks the gesture as ended by setting it's <see cref="T:State"/> value to <see cref="F:GestureRecognitionState.Ended"/>.
    /// This operation leaves the <see cref="Gesture"/> in a terminal state. Subsequent objects won't react on any gesture recognition
    /// events unless the Gesture gets reseted explicitly.
    /// </summary>
    protected void EndGesture()
    {
        State = GestureRecognitionState.Ended;
    }

    /// <summary>
    /// When active, Elapsed is refreshed before UpdateGesture runs, so subclasses see the current
    /// elapsed time.
    /// </summary>
    internal void Update()
    {
        if (_isActive)
        {
            // Example: a Timestamp of 2.0 and a Time.time of 2.5 give an Elapsed of 0.5 seconds.
            _elapsed = Time.time - _timestamp;
            UpdateGesture();
        }
    }

    /// <summary>
    /// Updates the gesture.
    /// </summary>
    protected virtual void UpdateGesture()
    {
    }

    #endregion

    #region Members

    private float _elapsed;
    private float _timestamp;
    private bool _isActive;
    private bool _isEnabled;
    private Vector3 _startPosition;
    private GestureRecognitionState _state;
    private GestureRecognitionState _previousState;

    #endregion
}
