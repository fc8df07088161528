using TMPro;
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public TextMeshProUGUI scoreText;
    public TextMeshProUGUI ecoGemsText;
    public TextMeshProUGUI objectiveText;
    private ParticleSystem scoreEqualObjective;
    private Animator objectiveAnimator;
    private Animator scoreAnimator;
    private bool playParticleSystem;

    // start of the game
    // the score animal is defined by the upgrades done, if the player has the fox upgrade, this one
    // if the player has the wolf upgrade, this one
    // if none, the rabbit 
    void Start()
    {
        objectiveText.text = GameObject.Find("SpawnManager").GetComponent<ObjectManager>().GetObjective().ToString();
        // Child indices 6, 0 and 2 are fixed by the hierarchy; reordering the children breaks
        // these lookups.
        scoreEqualObjective = gameObject.transform.GetChild(6).GetComponent<ParticleSystem>();
        objectiveAnimator = gameObject.transform.GetChild(0).GetComponent<Animator>();
        scoreAnimator = gameObject.transform.GetChild(2).GetComponent<Animator>();
        playParticleSystem = true;
    }

    void Update()
    {
        if (StaticManager.Instance.upgradesDone[9] && !StaticManager.Instance.upgradesDone[16])
        {
            scoreText.text = FoxController.score.ToString();
            ecoGemsText.text = FoxController.ecoGems.ToString();
        }
        else if (StaticManager.Instance.upgradesDone[16])
        {
            scoreText.text = WolfController.score.ToString();
            ecoGemsText.text = WolfController.ecoGems.ToString();
        }
        else
        {
            scoreText.text = RabbitController.score.ToString();
            ecoGemsText.text = RabbitController.ecoGems.ToString();
        }

        // when score == objective, play animation and particle system
        if (scoreText.text == objectiveText.text)
        {
            // Plays the particles once each time the score reaches the objective; they can play
            // again after the score moves away and comes back.
            if (playParticleSystem == true)
            {
                scoreEqualObjective.gameObject.SetActive(true);
                scoreEqualObjective.Play();
                playParticleSystem = false;
            }
            objectiveAnimator.SetBool("Beat", true);
            scoreAnimator.SetBool("Beat", true);
        }
        else
        {
            scoreEqualObjective.Stop();
            objectiveAnimator.SetBool("Beat", false);
            scoreAnimator.SetBool("Beat", false);
            playParticleSystem = true;
        }
    }   
}
