using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

class TrajectoryVisualizer
{
    private List<GameObject> trajectoryPoints;

    public TrajectoryVisualizer(Transform playerTransform, Color color)
    {
        trajectoryPoints = new List<GameObject>();
        for (int i = 0; i < 20; ++i)
        {
            GameObject visPart = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            visPart.transform.parent = playerTransform;
            visPart.transform.localScale = Vector3.one * 0.15f;
            visPart.GetComponent<Renderer>().material.color = color;
            trajectoryPoints.Add(visPart);
        }
    }

    public void UpdatePoints(IEnumerable<Vector3> past, IEnumerable<Vector3> future)
    {
        int index = 0;
        foreach (var point in past)
        {
            trajectoryPoints[index].transform.localPosition = point;
            ++index;
        }
        foreach (var point in future)
        {
            trajectoryPoints[index].transform.localPosition = point;
            ++index;
        }
    }
}


[RequireComponent(typeof(Rigidbody))]
public class MotionMatching : MonoBehaviour
{
    #region Working with multiple instances
    const float fastestSwitchTime = 2;
    static List<MotionMatching> mmInstances = new List<MotionMatching>();
    static MotionMatching currentlyActive;
    static float lastActiveSwitchTime = 0;
    #endregion

    const float UPDATE_DELTA_TIME = 1.0f / 60;

    const float TRANSITION_TIME = 0.25f;
    const float NEW_TRANSITION_DELAY = 0.5f;

    const float TRAJECTORY_CURVATURE = 0.03f;
    const float VELOCITY_CHANGE_IGNORE_THRESHOLD = 0.1f;

    const float TRAJECTORY_SECONDS = 1.0f;
    const int TRAJECTORY_SEARCH_ITERATION_COUNT = 3;

    const int trajectoryUpdateFramerate = 60;

    public bool debugDisplay;

    [Range(0, 1)]
    public float poseVsTrajectory = 0.7f;

    [HideInInspector]
    public Vector3 targetVelocity;
    private Vector3 prevTargetVel;

    private Animator[] playbackAnimators;
    private Animator meshAnimator;

    private int currPlaybackAnimatorId;
    private Animator currPlaybackAnimator { get { return playbackAnimators[currPlaybackAnimatorId]; } }
    private Animator backgroundPlaybackAnimator { get { return playbackAnimators[currPlaybackAnimatorId ^ 1]; } }

    private HumanBodyBones[] allBones = (HumanBodyBones[])System.Enum.GetValues(typeof(HumanBodyBones));
    
    private MotionMatchingDatabase database;
    private int lastFrameId;

    private float currSpeed;
    private MotionState currMotionState;
    private int lastTrajectoryFrameId;

    private FrameId currClosestStateId;

    private Vector3[] pastPositionsWorld;

    private TrajectoryVisualizer playerTrajectoryVisualizer;
    private TrajectoryVisualizer candidateTrajectoryVisualizer;

    float transitionStartTime;

    Rigidbody rigidbody;
    Player player;

    public void Awake()
    {
        GameObject go = new GameObject();
        go.transform.parent = transform;
        playerTrajectoryVisualizer = new TrajectoryVisualizer(go.transform, Color.white);
        candidateTrajectoryVisualizer = new TrajectoryVisualizer(go.transform, Color.green);
        if (!debugDisplay) go.SetActive(false);

        int pastPosCount = trajectoryUpdateFramerate;
        pastPositionsWorld = new Vector3[pastPosCount];
        
        currMotionState = default(MotionState);
        currMotionState.futurePositions = new Vector3[10];
        currMotionState.pastPositions = new Vector3[10];

        currClosestStateId = new FrameId() { stateName = string.Empty, frameNumber = 31 };
    }

    public void Start()
    {
        rigidbody = GetComponent<Rigidbody>();

        var allAnimators = GetComponentsInChildren<Animator>();
        // Последний аниматор - только для kinematic mesh
        playbackAnimators = new Animator[allAnimators.Length - 1];
        for (int i = 0; i < playbackAnimators.Length; ++i)
        {
            playbackAnimators[i] = allAnimators[i];
        }
        currPlaybackAnimatorId = 0;
        meshAnimator = allAnimators[allAnimators.Length - 1];

        database = FindObjectOfType<MotionMatchingDatabase>();
        if (database.rebuildDatabase) database.RebuildDatabase(currPlaybackAnimator);

        currPlaybackAnimator.speed = 1;

        currClosestStateId = database.frames.Keys.First();
        database.PlayClipFromFrame(currPlaybackAnimator, currClosestStateId);
        var rootBone = currPlaybackAnimator.GetBoneTransform(HumanBodyBones.Hips);
        rootBone.localPosition = new Vector3(0, rootBone.position.y, 0);
        rootBone.localRotation = Quaternion.identity;

        currPlaybackAnimator.Update(1.0f); // make sure setting of rootBone is visible
        currPlaybackAnimator.applyRootMotion = false;
        currPlaybackAnimator.transform.localPosition = Vector3.zero;
        currPlaybackAnimator.transform.localRotation = Quaternion.identity;

        player = FindObjectOfType<Player>();

        mmInstances.Add(this);
        if (currentlyActive == null)
        {
            currentlyActive = this;
            lastActiveSwitchTime = Time.time;
        }
    }

    void OnDestroy()
    {
        if (currentlyActive == this)
        {
            currentlyActive = null;
        }
        mmInstances.Remove(this);
    }

    private float MotionStateDistance(MotionState stateA, MotionState stateB)
    {
        return MotionMatchingDatabase.MotionStateDistance(stateA, stateB, poseVsTrajectory, 3.0f);
    }

    void Update()
    {
        UpdateMotionState();

        if (Time.time > lastActiveSwitchTime + fastestSwitchTime || currentlyActive == null)
        {
            float minDist = Mathf.Infinity;
            MotionMatching closest = null;
            foreach (var mm in mmInstances)
            {
                float dist = Vector3.Distance(player.transform.position, mm.transform.position);
                if (dist < minDist)
                {
                    minDist = dist;
                    closest = mm;
                    mm.gameObject.GetComponentInChildren<Renderer>().material.color = Random.ColorHSV();
                }
            }
            currentlyActive = closest;
            lastActiveSwitchTime = Time.time;
        }

        if (this == currentlyActive)
        {
            // Поиск кандидата
            FrameId bestCandidate = currClosestStateId;
            float bestStateDist = MotionStateDistance(database.frames[currClosestStateId].state, currMotionState);
            for (int i = 0; i < TRAJECTORY_SEARCH_ITERATION_COUNT; ++i)
            {
                foreach (FrameId candidateStateId in database.frames[currClosestStateId].similarFrames)
                {
                    MotionState candidateState = database.frames[candidateStateId].state;
                    float candidateDist = MotionStateDistance(candidateState, currMotionState);
                    if (candidateDist < bestStateDist)
                    {
                        bestCandidate = candidateStateId;
                        bestStateDist = candidateDist;
                    }
                }
                currClosestStateId = bestCandidate;
            }

            float velocityDelta = (targetVelocity - prevTargetVel).magnitude / Time.deltaTime;
            prevTargetVel = targetVelocity;

            float timeElapsed = (Time.time - transitionStartTime);
            if (timeElapsed > NEW_TRANSITION_DELAY && velocityDelta < VELOCITY_CHANGE_IGNORE_THRESHOLD)
            {
                MotionState candidateState = database.frames[currClosestStateId].state;
                candidateTrajectoryVisualizer.UpdatePoints(candidateState.pastPositions, candidateState.futurePositions);

                FrameId candidateFrame = currClosestStateId;
                candidateFrame.frameNumber++;

                ExchangeAnimators();
                database.PlayClipFromFrame(currPlaybackAnimator, candidateFrame);

                transitionStartTime = Time.time;
            }

            //Управление
            FrameId newFrameId = currClosestStateId;
            if (Input.GetKey(KeyCode.LeftArrow)) newFrameId.frameNumber -= 1;
            else if (Input.GetKey(KeyCode.RightArrow)) newFrameId.frameNumber += 1;
            float normalizedFrame = database.FrameIdToNormalizedTime(newFrameId);
            if (normalizedFrame > 0.70)
            {
                newFrameId.frameNumber = 31;
                normalizedFrame = database.FrameIdToNormalizedTime(newFrameId);
            }
            currPlaybackAnimator.applyRootMotion = false;
        }
        
        ApplyPoseToMesh();
    }

    void ExchangeAnimators()
    {
        var state = currPlaybackAnimator.GetCurrentAnimatorStateInfo(0);
        int stateHash = state.fullPathHash;
        float normalizedTime = state.normalizedTime;
        backgroundPlaybackAnimator.Play(stateHash, -1, normalizedTime);

        currPlaybackAnimatorId ^= 1;
    }

    void UpdateMotionState()
    {
        Vector3 pastVelocity = currSpeed * transform.forward;
        Vector3 currPos = transform.position;
        currPos.y = 0;

        List<Vector3> predictedPositions = new List<Vector3>();
        for (float time = 0.0f; time < TRAJECTORY_SECONDS; time += UPDATE_DELTA_TIME)
        {
            pastVelocity = Vector3.Lerp(pastVelocity, targetVelocity, TRAJECTORY_CURVATURE);
            Vector3 newPos = currPos + pastVelocity * UPDATE_DELTA_TIME;
            predictedPositions.Add(newPos);
            currPos = newPos;
        }
        Matrix4x4 worldToBody = MotionMatchingDatabase.GetWorldToBodyTransform(meshAnimator);

        const int futureCount = 10;
        const int futureStep = 6; // 60 /(10 - 1)
        for (int i = 0; i < futureCount; ++i)
        {
            var predictedBodyRelativePos = predictedPositions[i * futureStep];
            currMotionState.futurePositions[i] = worldToBody.MultiplyPoint(predictedBodyRelativePos);
        }

        // Положения в прошлом
        Vector3 rootWorldPos = meshAnimator.GetBoneTransform(HumanBodyBones.Hips).position;

        int currFrameId = (int)(Time.time * trajectoryUpdateFramerate);
        int framesPassed = currFrameId - lastTrajectoryFrameId;
        framesPassed = Mathf.Min(framesPassed, pastPositionsWorld.Length - 1);

        lastTrajectoryFrameId = currFrameId;

        var bodyPos = MotionMatchingDatabase.GetBodyPositionFromHip(rootWorldPos);

        if (framesPassed > 0)
        {
            for (int i = pastPositionsWorld.Length - 1; i >= framesPassed; --i)
            {
                pastPositionsWorld[i] = pastPositionsWorld[i - framesPassed];
            }
            for (int i = 0; i < framesPassed; ++i)
            {
                pastPositionsWorld[i] = bodyPos;
            }
        }

        const int pastStep = 6; // 60 /(10 - 1)
        for (int i = 0; i < currMotionState.pastPositions.Length; ++i)
        {
            var pastBodyRelativePos = pastPositionsWorld[i * pastStep];
            currMotionState.pastPositions[i] = worldToBody.MultiplyPoint(pastBodyRelativePos);
        }

        playerTrajectoryVisualizer.UpdatePoints(currMotionState.pastPositions, currMotionState.futurePositions);

        // Положение ног
        worldToBody = MotionMatchingDatabase.GetWorldToBodyTransform(meshAnimator);
        Vector3 leftFootPos = meshAnimator.GetBoneTransform(HumanBodyBones.LeftFoot).position;
        leftFootPos = worldToBody.MultiplyPoint(leftFootPos);

        Vector3 rightFootPos = meshAnimator.GetBoneTransform(HumanBodyBones.RightFoot).position;
        rightFootPos = worldToBody.MultiplyPoint(rightFootPos);

        Vector3 prevLeftFootPos = currMotionState.leftFootPos;
        Vector3 prevRightFootPos = currMotionState.rightFootPos;

        currMotionState.hipHeight = rootWorldPos.y;
        currMotionState.leftFootVelocity = (leftFootPos - prevLeftFootPos) / Time.deltaTime;
        currMotionState.rightFootVelocity = (rightFootPos - prevRightFootPos) / Time.deltaTime;

        currMotionState.leftFootPos = leftFootPos;
        currMotionState.rightFootPos = rightFootPos;
    }

    void GetTrajectoryDelta(out Vector3 deltaPos, out Quaternion deltaRot)
    {
        const float ROT_SPEED = 90 * 0.5f;
        float MAX_ROT_DELTA = ROT_SPEED * Time.deltaTime;

        Vector3 pastVelocity = currSpeed * transform.forward;

        int currFrameId = (int)(Time.time * trajectoryUpdateFramerate);
        int framesPassed = currFrameId - lastFrameId;
        lastFrameId = currFrameId; 
        if (framesPassed > 0) 
        {
            var currVelocity = Vector3.Lerp(pastVelocity, targetVelocity, TRAJECTORY_CURVATURE);
            currSpeed = currVelocity.magnitude;
            if (currSpeed > 0.05)
            {
                deltaPos = currVelocity * Time.deltaTime;
                Quaternion newRotation = Quaternion.LookRotation(currVelocity.normalized, Vector3.up);
                deltaRot = (newRotation * Quaternion.Inverse(transform.rotation));
                Vector3 angles = deltaRot.eulerAngles;
                deltaRot = Quaternion.Euler(Mathf.Min(angles.x, MAX_ROT_DELTA),
                    Mathf.Min(angles.y, MAX_ROT_DELTA),
                    Mathf.Min(angles.z, MAX_ROT_DELTA));
                return;
            }
        }
        deltaPos = Vector3.zero;
        deltaRot = Quaternion.identity;
    }

    void ApplyPoseToMesh()
    {
        //считаем какую условную долю положения перекинуть на новый путь
        float ratio = Mathf.Min(1, (Time.time - transitionStartTime) / TRANSITION_TIME); 

        for (int i = 0; i < (int)HumanBodyBones.LastBone; ++i)
        {
            HumanBodyBones bone = (HumanBodyBones)i;
            var bgTransform = backgroundPlaybackAnimator.GetBoneTransform(bone);
            var currTransform = currPlaybackAnimator.GetBoneTransform(bone);

            if (bgTransform != null)
            {
                var meshTransform = meshAnimator.GetBoneTransform(bone);
                meshTransform.localRotation = Quaternion.Slerp(bgTransform.localRotation, currTransform.localRotation, ratio);
            }
        }

        // Положение бедра меняется в зависимости от осей бедра в новой анимации, что неправильно.
        var bgRootBone = backgroundPlaybackAnimator.GetBoneTransform(HumanBodyBones.Hips);
        var currRootBone = currPlaybackAnimator.GetBoneTransform(HumanBodyBones.Hips);
        var meshRootBone = meshAnimator.GetBoneTransform(HumanBodyBones.Hips);

        meshRootBone.localPosition = Vector3.Lerp(bgRootBone.localPosition, currRootBone.localPosition, ratio);

        Vector3 posDelta = Vector3.Lerp(backgroundPlaybackAnimator.deltaPosition,
    currPlaybackAnimator.deltaPosition, ratio);
        posDelta.Scale(new Vector3(1, 0, 1));
        Quaternion rotDelta = Quaternion.Slerp(backgroundPlaybackAnimator.deltaRotation,
            currPlaybackAnimator.deltaRotation, ratio);

        var trajectoryDeltaPos = Vector3.zero;
        var trajectoryDeltaRot = Quaternion.identity;
        GetTrajectoryDelta(out trajectoryDeltaPos, out trajectoryDeltaRot);

        float factor = 1 - Mathf.Min(1, (targetVelocity.normalized - transform.forward).magnitude);

        var deltaPos = transform.position + Vector3.Lerp(posDelta, trajectoryDeltaPos, TRANSITION_TIME);
        rigidbody.MovePosition(deltaPos);
        transform.rotation *= Quaternion.Slerp(rotDelta, trajectoryDeltaRot, factor);

    }
}
