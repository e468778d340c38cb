/*
 * Runs a round of a turn-based battle between the BasicPlayer and BasicEnemy held by the object
 * tagged BattleSystem. StartMatch hides the Alchemy, Holy, Curse and Back1 objects, has the enemy
 * pick its action and starts BattleDescreption, which fills a shared queue of sentences stage by
 * stage and starts TypeSentences to show them. Each stage applies its HP changes when it is built;
 * after each typing pass the HP displays refresh and Win or Lose may end the battle, writing
 * rewards and state to PlayerPrefs. Most steps are virtual so a particular battle can change its
 * narration, damage or endings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpecificBattle : MonoBehaviour {

    public Dialogue dialogue;

    protected BasicDialogueManager basicDialogueManager;
    protected BasicBattleSystem battleSystem;

    protected bool isTyping;

    protected BasicEnemy enemy;
    protected BasicPlayer player;

    /// <summary>
    /// Shared by every Create* method and TypeSentences: each stage enqueues its lines and a typing
    /// pass dequeues them, so a line is shown once however many passes are running.
    /// </summary>
    protected Queue<string> queue;

    // Start is called before the first frame update
    void Start()
    {
        queue = new Queue<string>();

        // player and enemy come from the BattleSystem object's fields, so those must already be
        // set when this Start runs; the intro text and both HP displays are filled from them.
        battleSystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        enemy = battleSystem.enemy;
        player = battleSystem.player;

        battleSystem.battleText.text = enemy.GetName() + " appears." + "\n" + "Battle starts.";
        battleSystem.next.SetActive(true);

        battleSystem.PlayerHPText.text = player.GetHP() + "/" + player.GetMaxHP();
        
        battleSystem.EnemyHPText.text = enemy.GetHP() + "/" + enemy.GetMaxHP();

        battleSystem.EnemyHP.fillAmount = (float)enemy.GetHP() / (float)enemy.GetMaxHP();
        battleSystem.PlayerHP.fillAmount = (float)player.GetHP() / (float)player.GetMaxHP();
    }

    //BattleDescreption here
    public void StartMatch() {
        battleSystem.Alchemy.SetActive(false);
        battleSystem.Holy.SetActive(false);
        battleSystem.Curse.SetActive(false);
		battleSystem.Back1.SetActive(false);

        // TakeAction runs before the round is described because CreateNormalSentences reads the
        // enemy's action and skill flag.
        enemy.TakeAction();
        StartCoroutine(BattleDescreption());
    }

    /// <summary>
    /// Each stage is built and its HP changes applied at once, while its typing starts later. With
    /// these waits the first pass starts at 2.2 s and types three lines until 3.7 s, just before
    /// the next stage at 3.8 s. The extra 0.9 s for Prediction, Lucky Draw and Backtrack delays
    /// only the typing, since CreateSpecialSentence2 has already applied the effect. The next
    /// object appears as the last pass starts.
    /// </summary>
    public virtual IEnumerator BattleDescreption() {
        // Show the narration of this battle round.
        battleSystem.battleText.text = string.Empty;
        CreateNormalSentences();
        yield return new WaitForSeconds(2.2f);

        StartCoroutine(TypeSentences());
        yield return new WaitForSeconds(1.6f);

        CreateSpecialSentences1();
        StartCoroutine(TypeSentences());
        yield return new WaitForSeconds(0.6f);

        CreateSpecialSentence2();
        if (player.GetSkill() != null) {
            if (player.GetSkill().GetName().Equals("Prediction") || player.GetSkill().GetName().Equals("Lucky Draw") || player.GetSkill().GetName().Equals("Backtrack")) {
                yield return new WaitForSeconds(0.9f);
            }
        }
        StartCoroutine(TypeSentences());
        yield return new WaitForSeconds(0.2f);

        CreateSpecialSentence3();
        StartCoroutine(TypeSentences());
        battleSystem.next.SetActive(true);
        yield break;
    }

    // Realize the efect as words on screen.
    protected IEnumerator TypeSentences() {
        while (queue.Count > 0) {
            battleSystem.battleText.text += queue.Dequeue();
            yield return new WaitForSeconds(0.5f);
        }

        battleSystem.EnemyHP.fillAmount = (float)enemy.GetHP() / (float)enemy.GetMaxHP();
        battleSystem.EnemyHPText.text = enemy.GetHP() + "/" + enemy.GetMaxHP();
        battleSystem.PlayerHP.fillAmount = (float)player.GetHP() / (float)player.GetMaxHP();
        battleSystem.PlayerHPText.text = player.GetHP() + "/" + player.GetMaxHP();

        if (player.GetHP() <= 0) {
            Lose();
        }
        else if (enemy.GetHP() <= 0) {
            Win();
        }
    }


    public virtual void Win() {
        // Stops the typing passes and the rest of BattleDescreption, so later stages of the round
        // are neither shown nor applied.
        StopAllCoroutines();

        battleSystem.next.SetActive(false);

        battleSystem.EndBox.SetActive(true);
        battleSystem.EndText.text = EndingBattle();
        // The float overload of Random.Range includes both ends and the cast truncates, so gain is
        // 1 for rolls below 2 and 2 from 2 up to 2.8.
        int gain = (int)Random.Range(1,2.8f);
        battleSystem.EndText.text += "You gain " + enemy.GetSkillName() + " × " + gain;

        // These three keys are set to 1 on every win, whatever the enemy; the enemy's skill gets
        // its "has" flag and its count raised by gain.
        PlayerPrefs.SetInt("Heal", 1);
        PlayerPrefs.SetInt("Prediction", 1);
        PlayerPrefs.SetInt("Lucky Draw", 1);
        PlayerPrefs.SetInt("has" + enemy.GetSkillName(), 1);
        PlayerPrefs.SetInt(enemy.GetSkillName(), PlayerPrefs.GetInt(enemy.GetSkillName()) + gain);

        // Stores the remaining HP under the "HP" key that BasicPlayer.Awake loads; Lose stores
        // none.
        PlayerPrefs.SetInt("HP", player.GetHP());
    }

    public virtual void Lose() {
        StopAllCoroutines();
        PlayerPrefs.SetInt("isBack", 0);
        battleSystem.next.SetActive(false);
        battleSystem.EndBox.SetActive(true);

        battleSystem.EndText.text = EndingBattle();
    }

    // Create the sentences about the result and what the player and enemy use.
    public void CreateNormalSentences() {
        string player;
        string enemyAction;
        string playersAction;
        string enemysAction;

        player = this.player.GetPlayerAction();
        enemyAction = enemy.GetAction();

        if (player == "No Action") {
            playersAction = "You gave up." + "\n";
        }
        else if (this.player.isUsingSkill == false) {
            playersAction = "You used " + player + "\n";
        }
        else {
            playersAction = "You used " + this.player.GetSkill().GetName() + "\n";
        }

        if (enemy.isUsingSkill == false) {
            if (enemyAction == "Curse") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().Curse();
            }
            else if (enemyAction == "Holy") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().Holy();
            }
            else if (enemyAction == "Alchemy") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().Alc();
            }
            enemysAction = enemy.GetName() + " used " + enemyAction + "\n";
        }
        else {
            string skillName = enemy.GetSkillName();
            if (skillName == "Poison") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().Poison();
            }
            else if (skillName == "Transform") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().Transform();
            }
            else if (skillName == "Shield") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().Shield();
            }
            else if (skillName == "Lava") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().Lava();
            }
            else if (skillName == "Absorb") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().Absorb();
            }
            else if (skillName == "Double Punch") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().DoublePunch();
            }
            else if (skillName == "Reflect") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().Reflect();
            }
            else if (skillName == "Soul Attack") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().SoulAtt();
            }
            else if (skillName == "Brave Lance") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().Brave();
            }
            else if (skillName == "Backtrack") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().BackTrack();
            }
            else if (skillName == "Rule Breaker") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().RuleBreaker();
            }
            else if (skillName == "Turn Back the Clock") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().TurnClock();
            }
            else if (skillName == "Speed Up") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().SpeedUp();
            }
            else if (skillName == "Time Freeze") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().TimeFreeze();
            }
            else if (skillName == "Last Spell") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().LastSpell();
            }
                        else if (skillName == "The End") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().TheEnd();
            }
                        else if (skillName == "Life Field") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().LField();
            }
                        else if (skillName == "Death Field") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().DField();
            }
                        else if (skillName == "Galeforce") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().Gale();
            }
                    else if (skillName == "Silence") {
                GameObject.FindGameObjectWithTag("EnemyCardAnimation").GetComponent<CardAnimation>().Silence();
            }
            enemysAction = enemy.GetName() + " used " + enemy.GetSkillName() + "\n";
        }
        

        

        // Matching always uses the enemy's action category, even when the line above names a
        // skill. Damage changes HP now, well before the result line is typed.
        int res = battleSystem.MatchResult(player, enemyAction);
        string results = Damage(res) + "\n";
        // Queue order sets display order: your action, the enemy's action, then the result.
        queue.Enqueue(playersAction);
        queue.Enqueue(enemysAction);
        queue.Enqueue(results);
    }

    // See if the skill has special effects that are needed to be deal right after the player and the enemy uses skills.
    public virtual void CreateSpecialSentences1() {
        string sentences = string.Empty;

        if (enemy.isUsingSkill) {
            sentences = enemy.SkillEffect();
        }

        queue.Enqueue(sentences);
        enemy.isUsingSkill = false;
    }

    // Same as above.
    public virtual void CreateSpecialSentence2() {
        string sentences = string.Empty;

        if (player.isUsingSkill) {
            sentences = player.GetSkill().Effect();
            player.GetSkill().Animation();
        }

        queue.Enqueue(sentences);
        player.isUsingSkill = false;
    }

    // Create sentences that tells the damage made by statu ailment.
    public virtual void CreateSpecialSentence3() {
        string sentences = string.Empty;
        if (enemy.isPoisoned) {
            if (enemy.statuTurns == 0) {
                enemy.statuTurns += 1;
            }
            else if (enemy.statuTurns < 4) {
                GameObject.FindGameObjectWithTag("EnemyHPAnimation").GetComponent<HPBarAnimation>().Poisoned();
                enemy.SetHP(enemy.GetHP() - (int)(0.5 * player.GetDamage()));
                enemy.statuTurns += 1;
                sentences = enemy.GetName() + " is poisoned. -" + (int)(0.5 * player.GetDamage()) + " HP.\n";
            }
            else {
                enemy.statuTurns = 0;  // recover
                sentences = string.Empty;
            }
        }

        string sentences2 = string.Empty;
        // Player poison deals a fixed 10 from the first round, four times for counters 0 to 3,
        // before the counter resets.
        if (player.isPoisoned) {
            if (player.statuTurns < 4) {
                player.SetHP(player.GetHP() - 10);
                player.statuTurns += 1;
                sentences2 = "You are poisoned. -10 HP.\n";
            }
            else {
                player.statuTurns = 0;  // recover
                sentences2 = string.Empty;
            }
        }

        // If either line is empty they are joined into one item, which can itself be empty; only
        // when both have text are two items enqueued.
        if (sentences.Equals(string.Empty) || sentences2.Equals(string.Empty)) {
            sentences += sentences2;
            queue.Enqueue(sentences);
        }
        else {
            queue.Enqueue(sentences);
            queue.Enqueue(sentences2);
        }
        
    }

    /// <summary>
    /// Recomputes the same match result as CreateNormalSentences without changing any HP.
    /// </summary>
    public int GetResult() {
        return battleSystem.MatchResult(player.GetPlayerAction(), enemy.GetAction());
    }

    // Show different sentences after the battle ends.
    public virtual string EndingBattle() {
        string ending = string.Empty;

        if (player.GetHP() <= 0) {
            ending = "You lose. Game over.";
        }

        else if (enemy.GetHP() <= 0) {
            ending = "You win. " + "\n" + "You gain " + enemy.GetEXP() + " exp." + "\n";
            PlayerPrefs.SetInt("exp", PlayerPrefs.GetInt("exp") + enemy.GetEXP());
        }

        return ending;
    }

    // Choose the certain part from the matching results.
    public virtual string Damage(int result) {
        if (result == 1) {
            int playerDamage = player.GetDamage();
            enemy.SetHP(enemy.GetHP() - playerDamage);
            GameObject.FindGameObjectWithTag("EnemyHPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            return enemy.GetName() + " -" + playerDamage + " HP.";
        }

        if (result == 0) {
            int enemyDamage = (int)(enemy.GetDamage() * 0.8f);
            player.SetHP(player.GetHP() - enemyDamage);
            int playerDamage = (int)(player.GetDamage() * 0.8f);
            enemy.SetHP(enemy.GetHP()  - playerDamage);
            GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            GameObject.FindGameObjectWithTag("EnemyHPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            return enemy.GetName() + " -" + playerDamage + " HP, You -" + enemyDamage + " HP.";
        }

        if (result == -1) {
            int enemyDamage = enemy.GetDamage();
            player.SetHP(player.GetHP() - enemyDamage);
            GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            return "You -" + enemyDamage + " HP.";
        }

        else {
            int enemyDamage = enemy.GetDamage();
            player.SetHP(player.GetHP() - enemyDamage);
            GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            return "You -" + enemyDamage + " HP.";
        }
    }
}
