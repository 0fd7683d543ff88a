using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 6: a level played through the scripts as the example joins them.</summary>
public class LevelTests : GameTest
{
    [Fact]
    public void TheCatWaitsAtTheStartUntilTheFirstTap()
    {
        // Build alone sends no tap, so after 0.2 s the cat must still be at its start point.
        var level = Level.Build();
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(0, 10), level.cat.transform.position);
        Assert.True(level.tapScreen.activeSelf);

        Input.Tap();
        Engine.Run(0.2f);
        Assert.False(level.tapScreen.activeSelf);
        // The tap sets the cat's gravity scale to 8, and the drop below y 10 shows that it moved.
        Assert.Equal(8, level.cat.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(level.cat.transform.position.y < 10);
    }

    [Fact]
    public void LandingGivesTwoJumpsAndTheShapeIsPassThroughOnlyWhileLeft()
    {
        var level = Started();
        Transform cat = level.cat.transform, shape = level.shapes[0].transform;
        var body = level.cat.GetComponent<Rigidbody2D>();
        var collider = shape.GetComponent<Collider2D>();
        level.Land(shape.gameObject);
        Engine.Frame();
        Assert.Same(shape, cat.parent);
        Assert.Equal(shape.GetComponent<Figure>().FigureColor, level.cat.GetComponentInChildren<SpriteRenderer>().color);
        Assert.Equal(shape.GetComponent<Figure>().FigureColor, level.cat.GetComponentInChildren<TrailRenderer>().material.color);

        // The cat is parented to the shape, so it moves with it: the shape at (5, 5) puts the cat
        // one unit above, at (5, 6).
        shape.position = new Vector3(5, 5);
        Engine.Frame();
        Assert.Equal(new Vector3(5, 6), cat.position);

        // A left jump unparents the cat, flips its x scale to -1, sends it up and left, and makes
        // the shape's collider a trigger so the cat can pass through it.
        Input.Press(KeyCode.LeftArrow);
        Engine.Frame();
        Assert.Null(cat.parent);
        Assert.True(collider.isTrigger);
        Assert.Equal(-1, cat.localScale.x);
        Assert.True(body.velocity.x < 0 && body.velocity.y > 0);
        // Carriage returns are stripped so the newline between the two printed lines matches on
        // either line ending.
        Assert.Contains("Sound: jump plays once\nJump Particles plays", Printed.Replace("\r", ""));
        Engine.Run(0.14f);
        Assert.False(collider.isTrigger);

        Input.Press(KeyCode.RightArrow);
        Engine.Frame();
        Assert.Equal(1, cat.localScale.x);
        Assert.Equal(30, body.velocity.y, 3);
        Engine.Frame();
        Assert.Equal(Color.white, level.cat.GetComponentInChildren<SpriteRenderer>().color);

        // Both jumps from the landing are used, so this press adds no third jump sound.
        Input.Press(KeyCode.RightArrow);
        Engine.Frame();
        Assert.Equal(2, Count("jump plays"));
    }

    [Fact]
    public void TheShapeStaysPassThroughWhileTheCatIsInsideAndNoJumpFollowsAWin()
    {
        var level = Started();
        level.Land(level.shapes[0]);
        // A contact with normal (1, 0) turns the cat so its up axis follows that normal; only the
        // z part of the quaternion is compared, to four places.
        level.cat.SendMessage("OnCollisionEnter2D", new Collision2D(level.shapes[0], new Vector2(1, 0)));
        Assert.Equal(Quaternion.FromToRotation(Vector3.up, new Vector3(1, 0)).z, level.cat.transform.rotation.z, 4);
        Input.Press(KeyCode.RightArrow);
        Engine.Frame();
        // While trigger-stay messages arrive, the collider stays a trigger well past 0.14 s; the
        // countdown starts only at the exit.
        level.cat.SendMessage("OnTriggerStay2D", level.shapes[0].GetComponent<Collider2D>());
        Engine.Run(0.3f);
        Assert.True(level.shapes[0].GetComponent<Collider2D>().isTrigger);
        level.cat.SendMessage("OnTriggerExit2D", level.shapes[0].GetComponent<Collider2D>());
        Engine.Run(0.14f);
        Assert.False(level.shapes[0].GetComponent<Collider2D>().isTrigger);

        // Win adds jumps from shapes 0 and 1 only; landing on the last shape wins, so the press
        // after it leaves the cat on shapes[2] and the count stays at three.
        Win(level);
        Assert.Same(level.shapes[2].transform, level.cat.transform.parent);
        Assert.Equal(3, Count("jump plays"));
    }

    [Fact]
    public void EachShapeLightsAndScoresOnItsFirstContactOnly()
    {
        var level = Started();
        var shape = level.shapes[0];
        // A second landing on the same shape changes nothing: one figure sound, score 15 and
        // progress one third.
        level.Land(shape);
        level.Land(shape);
        Engine.Frame();
        Assert.Equal("lit", shape.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(shape.transform.Find("Sparks").gameObject.activeSelf);
        Assert.Equal(1, Count("figure plays"));
        Assert.Equal(2, level.manager.figures);
        Assert.Equal(15, level.manager.score);
        Assert.Equal(1 / 3f, level.progress.normalizedValue, 4);

        // A star hitting shape 1 scores it as well: the score rises by 20 to 35, and progress
        // reads 35 / 50 = 0.7.
        level.shapes[1].SendMessage("OnCollisionEnter2D", new Collision2D(level.star, Vector2.zero));
        Engine.Frame();
        Assert.Equal(35, level.manager.score);
        Assert.Equal(50, level.manager.maxScore);
        Assert.Equal(0.7f, level.progress.normalizedValue, 4);
    }

    [Fact]
    public void AStarFliesToTheCatAndCountsOnceThenIsGone()
    {
        var level = Level.Build();
        Engine.Run(0.04f);
        Assert.Equal(Quaternion.Euler(0, 0, 40).z, level.star.transform.rotation.z, 4);
        level.star.SendMessage("OnTriggerEnter2D", level.shapes[0].GetComponent<Collider2D>());
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(3, 6), level.star.transform.position);

        // After the cat touches it, the star leaves (3, 6); 0.2 s later it is counted once and
        // removed, and an Explosion clone is left in its place.
        level.Touch(level.star);
        Engine.Frame();
        Assert.True(Vector2.Distance(level.star.transform.position, new Vector2(3, 6)) > 0);
        Engine.Run(0.2f);
        Assert.Equal(1, level.manager.stars);
        Assert.Equal(1, Count("star plays"));
        Assert.Null(GameObject.Find("Star"));
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
    }

    [Fact]
    public void TheCameraFollowsTheCatAndWidensWhenIdle()
    {
        var level = Level.Build();
        Engine.Frame();
        Assert.Equal(2, level.background.transform.localScale.x);
        // The camera eases toward the cat: after 0.5 s its x is between 1 and 9.9, and it keeps
        // closing in over the next 0.5 s.
        level.cat.transform.position = new Vector3(10, 10);
        Engine.Run(0.5f);
        float x = level.camera.transform.position.x;
        Assert.InRange(x, 1, 9.9f);
        Engine.Run(0.5f);
        Assert.True(level.camera.transform.position.x > x);

        Input.Tap();
        // After more than 4 s without a tap the view widens to size 25, and the background scales
        // with it: 2 × 25 / 16 = 3.125.
        Engine.Run(4.1f);
        Assert.Equal(25, Camera.main.orthographicSize);
        Assert.Equal(3.125f, level.background.transform.localScale.x);
        Input.Tap();
        Engine.Run(0.04f);
        Assert.Equal(16, Camera.main.orthographicSize);
    }

    [Fact]
    public void TheLastShapeWinsAndSavesTheResult()
    {
        var level = Started();
        PlayerPrefs.SetInt("LevelOpen", 0);
        level.Touch(level.star);
        Engine.Run(0.2f);
        // With one star and nothing saved, the score and the best are both 45, and only the first
        // star light is on.
        Win(level);
        Assert.Contains("win plays", Printed);
        Assert.Equal("45", level.score.text);
        Assert.Equal("45", level.best.text);
        Assert.True(level.starLights[0].activeSelf && !level.starLights[1].activeSelf);
        Assert.False(level.wonPanel.activeSelf);

        // The won panel appears only after a delay of up to 1 s; by then the score, the lv2
        // unlock, last and LevelOpen 1 are all saved.
        Engine.Run(1);
        Assert.True(level.wonPanel.activeSelf);
        Assert.False(level.gamePanel.activeSelf);
        Assert.Equal(45, PlayerPrefs.GetInt("lv1Score"));
        Assert.Equal(45, PlayerPrefs.GetInt("totalScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("SetStar0"));
        Assert.Equal(1, PlayerPrefs.GetInt("lv2"));
        Assert.Equal("lv2", PlayerPrefs.GetString("last"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void AWinKeepsBetterSavedResultsAndWaitsForTheRatePanelOnLevelThree()
    {
        var level = Started("lv3");
        PlayerPrefs.SetInt("lv3Score", 100);
        PlayerPrefs.SetInt("totalScore", 100);
        PlayerPrefs.SetInt("SetStar0", 4);
        PlayerPrefs.SetInt("lv4", 3);
        Win(level);
        // On lv3 the rate panel opens, and the won panel waits until that panel is closed before
        // it shows.
        Engine.Run(2);
        Assert.True(level.ratePanel.activeSelf);
        Assert.False(level.wonPanel.activeSelf);

        level.ratePanel.SetActive(false);
        Engine.Run(1.1f);
        Assert.True(level.wonPanel.activeSelf);
        // The saved best of 100 is kept while totalScore still grows from 100 to 145; the saved
        // stars and the lv4 unlock stay, and last is left empty.
        Assert.Equal("100", level.best.text);
        Assert.Equal(145, PlayerPrefs.GetInt("totalScore"));
        Assert.Equal(4, PlayerPrefs.GetInt("SetStar0"));
        Assert.Equal(3, PlayerPrefs.GetInt("lv4"));
        Assert.Equal("", PlayerPrefs.GetString("last"));
        Assert.False(level.ratePanel.activeSelf);
    }
}
